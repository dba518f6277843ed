// Stand-in for Google Mobile Ads (GoogleMobileAds.Api): the request, the ad sizes and positions and
// the event arguments of its ads. An ad with an ad unit id loads at once; one without fails to load.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdSize
    {
        /// <summary>As wide as the screen, as high as Google's rule for the screen's height.</summary>
        public static readonly AdSize SmartBanner = new AdSize(0, 0);

        internal readonly int width;
        internal readonly int height;

        /// <summary>A size in density-independent pixels.</summary>
        public AdSize(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public enum AdPosition { Top, Bottom, Center }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; internal set; }
    }

    /// <summary>The reward of a rewarded video that was watched to its end.</summary>
    public class Reward : EventArgs
    {
    }
}
