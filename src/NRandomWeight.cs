/*
 * Picks an array index with a chance proportional to its weight.
 */
using UnityEngine;

public class NRandomWeight : MonoBehaviour
{
    public static int GetRandomWeightedIndex(int[] weights)//Gacha รางวัล()
    {
        int weightSum = 0;
        for (int i = 0; i < weights.Length; i++)
        {
            weightSum += weights[i];
        }
        int index = 0;
        int lastIndex = weights.Length - 1;
        while (index < lastIndex)
        {
            // With weights 1,3, index 0 wins on a draw below 1 from [0,4), a 1/4 chance; otherwise
            // the sum drops to 3 and index 1 is returned.
            if (UnityEngine.Random.Range(0, weightSum) < weights[index])
            {
                return index;
            }
            weightSum -= weights[index++];
        }
        return index;
    }
}
