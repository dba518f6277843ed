using UnityEngine;

/// <summary>
/// Pooled mini-boss: it rises from below the screen to hover over the field until it is shot down.
/// While it lives it counts in Constants.countMiniBoss, which holds back the next waves and the win.
/// </summary>
public class NPCMain1Controll : EnemyControl
{
    SubBossType type;
    Vector3 hoverPos;

    protected override void OnEnable()
    {
        base.OnEnable();
        Constants.countMiniBoss++;
    }

    protected override void OnDisable()
    {
        Constants.countMiniBoss--;
        base.OnDisable();
    }

    protected override void Store()
    {
        if (type == SubBossType.SubBoss1)
        {
            GameManager.Instance.subBoss1Pool.Store(this);
        }
        else
        {
            GameManager.Instance.subBoss2Pool.Store(this);
        }
    }

    /// <summary>
    /// SubBoss1 and SubBoss2 take enemy entries 19 and 20, times the level's difficulty. It starts
    /// at pos and rises to y 2.5 in 2 s.
    /// </summary>
    public void SetInfo(SubBossType type, Vector3 pos)
    {
        this.type = type;
        transformH.position = pos;
        SetInfo(type == SubBossType.SubBoss1 ? 19 : 20, WaveEndless.instance != null ? WaveEndless.instance.indexEnemy : 1f);
        hoverPos.Set(pos.x, 2.5f, 0f);
        iTween.MoveTo(gameObject, hoverPos, 2f);
    }

    protected override void Die()
    {
        CamiAni.instance.StartShake();
        base.Die();
    }
}
