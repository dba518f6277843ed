/*
 * Holds two UI image references, an index, a previous index starting at -1, and a fixed index
 * table.
 */
using UnityEngine;

public class testtttt : MonoBehaviour
{
    int idx;
    private int idxpre = -1;

    public UnityEngine.UI.Image btn;
    public UnityEngine.UI.Image btb;
    int[] idxpac = new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12,
        13, 14, 15, 16, 17, 18, 19, 20, 21, 0};
}
