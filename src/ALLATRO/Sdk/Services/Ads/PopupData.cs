namespace ALLATRO.Sdk.Services.Ads
{
    /// <summary>One promoted game in a full-screen popup.</summary>
    public class PopupData
    {
        public string GetId { get; set; }
        public string BundleId { get; set; }
        public string ImgUrl { get; set; }
        public string StoreUrl { get; set; }
        /// <summary>Coins granted on the first click; zero or less means no reward.</summary>
        public int Reward { get; set; }
    }
}
