using System.Collections.Generic;

namespace ALLATRO.Sdk.Services.Interfaces
{
    /// <summary>
    /// The ad service as SdkManager sees it: the back key, and what SdkManager sets up when the
    /// service registers (the rewarded-video rotation and the ads loaded ahead).
    /// </summary>
    public interface IAdsManager
    {
        /// <summary>Closes the ad popup last shown; true when the back press was used for that.</summary>
        bool OnBack();

        /// <summary>The order in which rewarded-video networks are tried; each step indexes the reward ad ids.</summary>
        List<int> listStepShow { get; set; }

        /// <summary>Registers an ad id with its show type and starts loading it on its network.</summary>
        void LoadInterstitial(int id = 1, bool isGetNew = false);
    }
}
