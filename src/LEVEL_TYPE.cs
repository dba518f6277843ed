/// <summary>
/// Names level types by number; LEVEL1, with value 1, is the only one.
/// </summary>
public enum LEVEL_TYPE
{
	LEVEL1 = 1
}
