using System.Collections;
using UnityEngine;

/// <summary>
/// Pooled coin dropped by a dying enemy or rock: it scatters, flies to the player's plane and adds
/// one gold to the game's coins (two while x2 gold runs), then goes back to the pool.
/// </summary>
public class CoinEffControl : MonoBehaviour
{
    const float TIME_FLY = 0.6f;

    public void SetInfo(Vector3 pos)
    {
        transform.position = pos + (Vector3)Random.insideUnitCircle / 2;
        gameObject.SetActive(true);
        StartCoroutine(Fly());
    }

    IEnumerator Fly()
    {
        if (MyPlaneController.instance != null)
        {
            LeanTween.move(gameObject, MyPlaneController.instance.transform.position, TIME_FLY);
        }
        yield return new WaitForSeconds(TIME_FLY);
        Constants.AddCoin(Constants.isX2Coin || Constants.GetX2Gold() != 0 ? 2 : 1);
        gameObject.SetActive(false);
    }

    void OnDisable()
    {
        LeanTween.cancel(gameObject);
        if (GameManager.Instance != null)
        {
            GameManager.Instance.goldPool.Store(this);
        }
    }
}
