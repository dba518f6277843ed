/*
 * Opens and closes a panel with LeanTween scale animations. Show activates mainPanel at zero scale
 * and grows it to full size with an overshoot ease. Hide shrinks it to zero and deactivates it
 * only once the tween completes.
 */
using UnityEngine;

public class NPopup : MonoBehaviour
{
    [SerializeField]
    GameObject banker;
    [SerializeField]
    GameObject mainPanel;
    public virtual void Show()
    {
		print("Show");
		mainPanel.SetActive(true);
		mainPanel.gameObject.transform.localScale = Vector2.zero;
		LeanTween.scale(mainPanel.GetComponent<RectTransform>(), Vector3.one, 0.3f).setEaseOutBack();
    }

	public virtual void Hide()
	{
		LeanTween.scale(mainPanel.GetComponent<RectTransform>(), Vector3.zero, 0.4f).setEaseInBack().setOnComplete(() => {

			mainPanel.gameObject.SetActive(false);
		});
	}
}
