using UnityEngine;

/// <summary>
/// Grants what the store's consumables give once NIAPController reports them bought: crystal
/// packs, in the order of NIAPController's consumable ids.
/// </summary>
public class NIAPButton : MonoBehaviour
{
    static NIAPButton _Instance;

    public int[] crystals = { 20, 50, 110, 240, 500, 1100, 2500, 5000, 10000 };

    public static NIAPButton Instance
    {
        get
        {
            if (!_Instance)
            {
                GameObject parent = new GameObject("IAPButton");
                DontDestroyOnLoad(parent);
                _Instance = parent.AddComponent<NIAPButton>();
            }
            return _Instance;
        }
    }

    /// <summary>The tester's build grants a product without the store.</summary>
    public void TestIAP(int id)
    {
        Grant(id);
    }

    void Grant(int id)
    {
        Constants.AddCrystal(crystals[id]);
        Constants.SaveCrystal();
        if (MenuEventListener.instance != null)
            MenuEventListener.instance.UpdateText();
        if (UIListItem.instance != null)
        {
            UIListItem.instance.popupSuccess.SetActive(true);
            UIListItem.instance.txtSuccessContent.text = crystals[id] + " crystals successfully received !";
        }
    }

    public void callBack1() { Grant(0); }
    public void callBack2() { Grant(1); }
    public void callBack3() { Grant(2); }
    public void callBack4() { Grant(3); }
    public void callBack5() { Grant(4); }
    public void callBack6() { Grant(5); }
    public void callBack7() { Grant(6); }
    public void callBack8() { Grant(7); }
    public void callBack9() { Grant(8); }
}
