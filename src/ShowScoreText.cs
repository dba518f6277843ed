/*
 * A pooled floating score label: SetInfo stores the score and position and activates the object,
 * OnEnable writes the text, moves it there and tweens it 0.5 upward over one second, and after 0.8
 * seconds it cancels its tweens and deactivates, upon which OnDisable hands it back to the
 * GameManager's score pool.
 */
using UnityEngine;
using System.Collections;

public class ShowScoreText : MonoBehaviour
{

    public TextMesh scoreText;
    [HideInInspector]
    public int _score;

    private WaitForSeconds waitToDie;
    /// <summary>
    /// Set in Awake, so a first enable without a SetInfo call keeps the position the object was
    /// placed at.
    /// </summary>
    private Vector3 newPos;

    public ShowScoreText()
    {
    }

    void Awake()
    {
        this.waitToDie = new WaitForSeconds(0.8f);
        this.newPos = base.transform.position;
    }

    private IEnumerator SeftDestroy()
    {
        yield return this.waitToDie;
        LeanTween.cancel(base.gameObject);
        base.gameObject.SetActive(false);
    }

    public void SetInfo(int newScore, Vector3 newPosition)
    {
        this._score = newScore;
        this.newPos = newPosition;
        base.gameObject.SetActive(true);
    }

    void OnDisable()
    {
        if (GameManager.Instance != null)
        {
            GameManager.Instance.scoreAddedPool.Store(this);
        }
    }

    void OnEnable()
    {
        this.scoreText.text = this._score.ToString();
        base.transform.position = this.newPos;
        LeanTween.moveY(base.gameObject, base.transform.position.y + 0.5f, 1f);
        base.StartCoroutine(this.SeftDestroy());
    }
}
