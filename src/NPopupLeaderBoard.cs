/*
 * Popup that opens the leaderboard and animates its panel in and out by scale.
 */
using UnityEngine;
public class NPopupLeaderBoard : MonoBehaviour
{
    [SerializeField] private GameObject banker;
    [SerializeField] private GameObject mainPanel;
    public virtual void Show()
    {
        print("Show");
        NLeaderBoard.Instance.OpenLeaderBoard();
        mainPanel.SetActive(true);
        mainPanel.gameObject.transform.localScale = Vector2.zero;
        LeanTween.scale(mainPanel.GetComponent<RectTransform>(), Vector3.one, 0.3f).setEaseOutBack();
    }

    public virtual void Hide()
    {
        // The panel is deactivated only when the 0.4 s shrink completes, so it stays visible while
        // it closes.
        LeanTween.scale(mainPanel.GetComponent<RectTransform>(), Vector3.zero, 0.4f).setEaseInBack().setOnComplete(() => { mainPanel.gameObject.SetActive(false); });
    }
}
