/// <summary>The banner places AdManager.ShowBanner and HideBanner take.</summary>
public static class AdBanner
{
    public const int HOME = 1;
}
