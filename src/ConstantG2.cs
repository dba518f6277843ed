/// <summary>The SDK's constants: the banner places (AdManager.ShowBanner and HideBanner take an int).</summary>
public static class ConstantG2
{
    public static class TypeBanner
    {
        public const int BOTTOM = 1;
    }
}
