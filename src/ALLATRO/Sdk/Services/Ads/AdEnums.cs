namespace ALLATRO.Sdk.Services.Ads
{
    public static class AdEnums
    {
        /// <summary>What a promo image is for.</summary>
        public enum ImageType
        {
            POPUP,
            MORE_GAME_BACKGROUND,
            MORE_GAME_ICON
        }
    }
}
