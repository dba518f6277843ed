/// <summary>
/// Kinds of popup, by name; RATE_US is the only kind.
/// </summary>
public enum TYPE_POPUP
{
	RATE_US
}
