/// <summary>
/// A boss of WaveEndless (boss[0..3], opened by the waves of types 21 to 24): when it opens it takes
/// enemy entry 19 + bossType (the wave's type - 1), times the level's difficulty, and counts in
/// Constants.countBoss, which holds back the win, until it is shot down. It is a scene object, not
/// pooled.
/// </summary>
public class BossController : EnemyControl
{
    public int bossType = 1;

    protected override void OnEnable()
    {
        base.OnEnable();
        Constants.countBoss++;
        SetInfo(19 + bossType, WaveEndless.instance.indexEnemy);
    }

    protected override void OnDisable()
    {
        Constants.countBoss--;
        base.OnDisable();
    }

    protected override void Store()
    {
    }
}
