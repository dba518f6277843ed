using UnityEngine;

/// <summary>
/// The menu's tutorials, each a row of steps: the first start, level 3 (the plane info, over a dark
/// panel), level 4 (the upgrade) and the free box. A tutorial runs once: each call of its Check
/// method shows its next step, the step reached is saved, and after the last one it is done.
/// </summary>
public class TutorialController : MonoBehaviour
{
    public static TutorialController instance;

    public bool isTutorialFirst, isTutorialLevel3, isTutorialLevel4, isTutorialBox;

    void Awake()
    {
        instance = this;
    }

    /// <summary>A new player starts with the first tutorial.</summary>
    public void CheckTutorial()
    {
        isTutorialFirst = !Done(UITutorialController.instance.stepTutorialFirst, "TutorialFirst");
    }

    public void CheckTutorialFirst()
    {
        if (isTutorialFirst)
            isTutorialFirst = NextStep(UITutorialController.instance.stepTutorialFirst, "TutorialFirst", false);
    }

    public void CheckTutorialLevel3()
    {
        if (Constants.GetLevelCompleted() >= 3 && !Done(UITutorialController.instance.stepTutorialLevel3, "TutorialLevel3"))
            isTutorialLevel3 = NextStep(UITutorialController.instance.stepTutorialLevel3, "TutorialLevel3", true);
    }

    public void CheckTutorialLevel4()
    {
        if (Constants.GetLevelCompleted() >= 4 && !Done(UITutorialController.instance.stepTutorialLevel4, "TutorialLevel4"))
            isTutorialLevel4 = NextStep(UITutorialController.instance.stepTutorialLevel4, "TutorialLevel4", false);
    }

    public void CheckTutorialOpenBox()
    {
        if (Constants.GetLevelCompleted() >= 2 && !Done(UITutorialController.instance.stepTutorialBox, "TutorialBox"))
            isTutorialBox = NextStep(UITutorialController.instance.stepTutorialBox, "TutorialBox", false);
    }

    bool Done(GameObject[] steps, string key)
    {
        return PlayerPrefs.GetInt(key, 0) > steps.Length;
    }

    /// <summary>Shows the next step of a tutorial, over the dark panel if it has one; false once it is over.</summary>
    bool NextStep(GameObject[] steps, string key, bool dark)
    {
        int step = PlayerPrefs.GetInt(key, 0);
        PlayerPrefs.SetInt(key, step + 1);
        if (step > 0)
            steps[step - 1].SetActive(false);
        if (step == steps.Length)
        {
            UITutorialController.instance.panelDark.SetActive(false);
            return false;
        }
        if (dark)
            UITutorialController.instance.panelDark.SetActive(true);
        steps[step].SetActive(true);
        return true;
    }
}
