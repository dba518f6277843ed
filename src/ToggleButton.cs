using UnityEngine;
using UnityEngine.UI;

public class ToggleButton : MonoBehaviour
{

    public bool state;

    Sprite btnSprite;

    void Awake()
    {
    }
    // Use this for initialization
    void Start()
    {
        // Read in Start, so this holds the sprite set after all Awake calls.
        btnSprite = gameObject.GetComponent<Image>().sprite;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
