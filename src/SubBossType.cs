public enum SubBossType
{
	SubBoss1
}
