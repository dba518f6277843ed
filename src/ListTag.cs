/// <summary>
/// The tags of the player's bullets and weapons that hit stones, rocks and traps.
/// </summary>
public static class ListTag
{
	public const string TAG_DANTA = "DanTa";
	public const string TAG_DANTA2 = "DanTa2";
	public const string TAG_DANTA26 = "DanTa26";
	public const string TAG_DAN3 = "Dan3";
	public const string TAG_DAN5 = "Dan5";
	public const string TAG_BULLET9 = "Bullet9";
}
