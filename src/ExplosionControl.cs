using System.Collections;
using UnityEngine;

/// <summary>
/// Pooled explosion: shown where SetInfo puts it, gone after its time. typeExplosion names its
/// pool: 1 explosionFix1 (a death), 2 explosionFix2 (a rocket hit), 3 explosionE01 (lasting damage).
/// </summary>
public class ExplosionControl : MonoBehaviour
{
    public int typeExplosion;
    public float timeShow = 0.5f;

    public void SetInfo(Vector3 pos)
    {
        transform.position = pos;
        gameObject.SetActive(true);
        StartCoroutine(Hide());
    }

    IEnumerator Hide()
    {
        yield return new WaitForSeconds(timeShow);
        gameObject.SetActive(false);
    }

    void OnDisable()
    {
        if (GameManager.Instance != null)
        {
            switch (typeExplosion)
            {
                case 1:
                    GameManager.Instance.explosionFix1Pool.Store(this);
                    break;
                case 2:
                    GameManager.Instance.explosionFix2Pool.Store(this);
                    break;
                case 3:
                    GameManager.Instance.explosionE01Pool.Store(this);
                    break;
            }
        }
    }
}
