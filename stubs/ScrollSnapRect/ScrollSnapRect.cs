// Stand-in for ScrollSnapRect, the community paging scroll script: it keeps the page it snaps to;
// nothing is drawn.
using UnityEngine;

public class ScrollSnapRect : MonoBehaviour
{
    public int startingPage;
    public int currentPage { get; private set; }

    void Start()
    {
        currentPage = startingPage;
    }

    /// <summary>Lets go of the pages it snapped through; it starts again from the starting page.</summary>
    public void UnRegisterSpawnObject()
    {
        currentPage = startingPage;
    }
}
