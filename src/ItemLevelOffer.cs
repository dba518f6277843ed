using UnityEngine;
using UnityEngine.UI;

/// <summary>One offer's item in the offer banners, with its info text.</summary>
public class ItemLevelOffer : MonoBehaviour
{
    public Text txtInfo;
}
