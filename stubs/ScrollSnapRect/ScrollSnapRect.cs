// Stand-in for ScrollSnapRect, the community paging scroll script: its previous and next buttons
// page through pageCount pages and it tells onPageChange the page it snaps to; nothing is drawn.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class ScrollSnapRect : MonoBehaviour
{
    public int startingPage;
    public int pageCount = 1;
    public Button prevButton;
    public Button nextButton;
    public UnityEvent<int> onPageChange = new UnityEvent<int>();
    public int currentPage { get; private set; }

    void Start()
    {
        currentPage = startingPage;
        prevButton.onClick.AddListener(PreviousScreen);
        nextButton.onClick.AddListener(NextScreen);
    }

    public void NextScreen()
    {
        if (currentPage < pageCount - 1) SetPage(currentPage + 1);
    }

    public void PreviousScreen()
    {
        if (currentPage > 0) SetPage(currentPage - 1);
    }

    void SetPage(int page)
    {
        currentPage = page;
        onPageChange.Invoke(page);
    }

    /// <summary>Lets go of the pages it snapped through; it starts again from the starting page.</summary>
    public void UnRegisterSpawnObject()
    {
        currentPage = startingPage;
    }
}
