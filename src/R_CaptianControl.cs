using System.Collections;
using UnityEngine;

/// <summary>
/// Pooled captain: it flies in along its path, holds its place for a while, then leaves along its
/// end path and goes back to its pool. Captains 1 to 5 (captianType, one pool each) take enemy
/// entries 13 to 17.
/// </summary>
public class R_CaptianControl : EnemyControl
{
    public int captianType = 1;

    MoveObj moveCaptian;
    const float TIME_IN = 2f;
    const float TIME_STAY = 4f;
    const float TIME_OUT = 3f;

    protected override void Store()
    {
        switch (captianType)
        {
            case 1:
                GameManager.Instance.captianPool1.Store(this);
                break;
            case 2:
                GameManager.Instance.captianPool2.Store(this);
                break;
            case 3:
                GameManager.Instance.captianPool3.Store(this);
                break;
            case 4:
                GameManager.Instance.captianPool4.Store(this);
                break;
            case 5:
                GameManager.Instance.captianPool5.Store(this);
                break;
        }
    }

    public void SetInfo(Vector3 pos, string pathName, string pathEndName)
    {
        if (moveCaptian == null)
        {
            moveCaptian = new MoveObj(this);
        }
        transformH.position = pos;
        SetInfo(12 + captianType, WaveEndless.instance != null ? WaveEndless.instance.indexEnemy : 1f);
        StartCoroutine(Fly(pathName, pathEndName));
    }

    IEnumerator Fly(string pathName, string pathEndName)
    {
        moveCaptian.pathName = pathName;
        moveCaptian.timeRun = TIME_IN;
        moveCaptian.Tween();
        yield return new WaitForSeconds(TIME_IN + TIME_STAY);
        moveCaptian.pathName = pathEndName;
        moveCaptian.timeRun = TIME_OUT;
        moveCaptian.Tween();
    }
}
