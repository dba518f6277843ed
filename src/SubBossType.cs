/// <summary>
/// Mini-boss kinds for SetInfo; WaveManager spawns SubBoss1 for enemy type 11.
/// </summary>
public enum SubBossType
{
	SubBoss1,
	SubBoss2
}
