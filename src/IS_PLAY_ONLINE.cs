/// <summary>
/// The online mode's two states as whole numbers: off 0, on 1.
/// </summary>
public enum IS_PLAY_ONLINE
{
	OFF = 0, ON = 1
}
