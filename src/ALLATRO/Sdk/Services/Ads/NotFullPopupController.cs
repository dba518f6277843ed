namespace ALLATRO.Sdk.Services.Ads
{
    /// <summary>
    /// The smaller promo popup: the same controller as the full-screen one, shown through its own
    /// item.
    /// </summary>
    public class NotFullPopupController : FullPopupController
    {
    }
}
