using UnityEngine;

/// <summary>The tutorials' objects in the menu: the dark panel and each tutorial's steps.</summary>
public class UITutorialController : MonoBehaviour
{
    public static UITutorialController instance;

    public GameObject panelDark;
    public GameObject[] stepTutorialFirst;
    public GameObject[] stepTutorialLevel3;
    public GameObject[] stepTutorialLevel4;
    public GameObject[] stepTutorialBox;

    void Awake()
    {
        instance = this;
    }

    /// <summary>Every step starts hidden, so a tutorial shows only the step it is at.</summary>
    public void GetObjectTutorial()
    {
        panelDark.SetActive(false);
        foreach (GameObject[] steps in new[] { stepTutorialFirst, stepTutorialLevel3, stepTutorialLevel4, stepTutorialBox })
            foreach (GameObject step in steps)
                step.SetActive(false);
    }
}
