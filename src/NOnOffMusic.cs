/*
 * Button toggle for music. Start loads the saved state under key and then runs Check, which flips
 * the state, swaps the sprite, mutes or resumes KJCanary and saves the new state.
 */
using UnityEngine;
using UnityEngine.UI;

public class NOnOffMusic : MonoBehaviour
{
    public Sprite on, off;
    public Image image;
    public string key = string.Empty;
    bool isEnable = true;
    void Start()
    {
        // The saved value is negated because Check flips it straight away; a saved true, or no
        // saved value, ends as enabled with the on sprite.
        isEnable = !PlayerPrefsX.GetBool(key, true);
        Check();
        GetComponent<Button>().onClick.AddListener(Check);
    }

    public void Check()
    {
        isEnable = !isEnable;
        if (isEnable)
        {
            image.sprite = on;
            KJCanary.Resume();
        }
        else
        {
            image.sprite = off;
            KJCanary.Mute();
        }
        PlayerPrefsX.SetBool(key, isEnable);
    }
    void Update()
    {
        
    }
}
