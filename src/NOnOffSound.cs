/*
 * Button toggle that switches KJCanary's sound effects on or off, shows the matching sprite and
 * saves the state under key.
 */
using UnityEngine;
using UnityEngine.UI;

public class NOnOffSound : MonoBehaviour
{
    public Sprite on, off;
    public Image image;
    public string key = string.Empty;
    bool isEnable = true;
    void Start()
    {
        // Negated before Check flips it: a saved false gives true here, Check turns it to false,
        // so effects are disabled and false is saved again.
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
            KJCanary.EnableSoundEffects();
        }
        else
        {
            image.sprite = off;
            KJCanary.DisableSoundEffects();
        }

        PlayerPrefsX.SetBool(key, isEnable);
    }
}
