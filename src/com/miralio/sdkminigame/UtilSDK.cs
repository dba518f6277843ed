using UnityEngine;

namespace com.miralio.sdkminigame
{
public static class UtilSDK
{
    /// <summary>
    /// The platform the game runs on, as the SDK server counts it: 1 Android, 2 iOS, 0 anything
    /// else (editor, desktop).
    /// </summary>
    public static int CheckOS()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            return 1;
        }
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            return 2;
        }
        return 0;
    }
}
}
