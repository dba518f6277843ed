/*
 * A pooled pop-up sprite effect: SetInfo places it and sets its sprite, OnEnable scales it from a
 * tenth to full size in 0.5 seconds while fading alpha to 0 over 2 seconds, the coroutine
 * deactivates it after 0.8 seconds, and OnDisable returns it to the GameManager's NotiPool.
 */
using UnityEngine;
using System.Collections;

public class TestEffText : MonoBehaviour
{

    public SpriteRenderer spriteRender;
    private WaitForSeconds waitToDie;

    private Color originalColor;

    public TestEffText()
	{	
    }

    void Awake()
    {
        this.waitToDie = new WaitForSeconds(0.8f);
        this.originalColor = new Color(1f, 1f, 1f, 1f);
    }

    private IEnumerator SeftDestroy()
    {
        // The object is disabled at 0.8 seconds, before the 2-second fade ends, which is why
        // OnEnable cancels leftover tweens on the next use.
        yield return this.waitToDie;
        base.gameObject.SetActive(false);
    }

    public void SetInfo(Sprite newSprite, Vector3 newPosition)
    {
        base.transform.position = newPosition;
        this.spriteRender.sprite = newSprite;
    }

    void OnDisable()
    {
        if (GameManager.Instance != null)
        {
            GameManager.Instance.NotiPool.Store(this);
        }
    }

    void OnEnable()
    {
        // The last use's tweens are cancelled and scale and colour reset first, so a reused effect
        // starts fresh.
        LeanTween.cancel(base.gameObject);
        base.transform.localScale = Vector3.one / 10;
        this.spriteRender.color = this.originalColor;
        LeanTween.scale(base.gameObject, Vector3.one, 0.5f);
        LeanTween.alpha(base.gameObject, 0f, 2f).setEase(LeanTweenType.easeInOutElastic);
        base.StartCoroutine(this.SeftDestroy());
    }
}
