/*
 * Shows a detail panel for the selected plane. Opening it calls init, which reads the plane's
 * level, shows only the matching plane model and sets the title. It then fills the attack, defend
 * and energy texts with current and maximum upgrade values from LoadJsonUpgrade.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlaneDetailControl : MonoBehaviour {
	public Text nametitle;
	public Text[] indexText;
	public Text txtname;
	public Text txtdes;
	public GameObject[] planes;
	int level;
	public void clickClose()
	{
		gameObject.SetActive (false);
	}
	public void clickDetail()
	{
		gameObject.SetActive (true);
		init ();
	}
	public void init()
	{
		// The 1-based current plane minus one gives the index GetLevelPlane takes; the stored
		// level is read later by SetDisplayEnegy.
		level = Constants.GetLevelPlane (Constants.currentPlane - 1);
		for (int i = 0; i < planes.Length; i++) {
			// Plane number i+1 maps to array slot i, so exactly one model is active when
			// currentPlane lies within 1 to planes.Length.
			if (Constants.currentPlane.Value == i+1) {
				planes [i].SetActive (true);
			} else {
				planes [i].SetActive (false);
			}
		}
		nametitle.text = string.Format ("{0} Lv.{1}",LoadJsonUpgrade.instance.namePlane[Constants.currentPlane.Value-1],Constants.GetLevelPlane (Constants.currentPlane - 1));
		// Plane numbers outside 1 to 12 leave the stat texts as they were.
		switch(Constants.currentPlane.Value)
		{
		case 1:
			SetDisplayEnegy (LoadJsonUpgrade.instance.plane1);
			break;
		case 2:
			SetDisplayEnegy (LoadJsonUpgrade.instance.plane2);
			break;
		case 3:
			SetDisplayEnegy (LoadJsonUpgrade.instance.plane3);
			break;
		case 4:
			SetDisplayEnegy (LoadJsonUpgrade.instance.plane4);
			break;
		case 5:
			SetDisplayEnegy (LoadJsonUpgrade.instance.plane5);
			break;
		case 6:
			SetDisplayEnegy (LoadJsonUpgrade.instance.plane6);
			break;
		case 7:
			SetDisplayEnegy (LoadJsonUpgrade.instance.plane7);
			break;
		case 8:
			SetDisplayEnegy (LoadJsonUpgrade.instance.plane8);
			break;
		case 9:
			SetDisplayEnegy (LoadJsonUpgrade.instance.plane9);
			break;
		case 10:
			SetDisplayEnegy (LoadJsonUpgrade.instance.plane10);
			break;
		case 11:
			SetDisplayEnegy (LoadJsonUpgrade.instance.plane11);
			break;
		case 12:
			SetDisplayEnegy (LoadJsonUpgrade.instance.plane12);
			break;
		}
	}
	void SetDisplayEnegy(PlaneInfo plan){
		int levelupgrade = LoadJsonUpgrade.instance.NumberUpgradePlane(Constants.currentPlane);
		// Upgrade entries are zero-based, so level 1 reads upgrade[0]; levelupgrade-1 picks the
		// entry shown as Max, coloured through rich-text tags.
		indexText[0].text = string.Format("{0}(Max: <color=#69EFF1FF>{1}</color>)", plan.upgrade[level-1].attack, plan.upgrade[levelupgrade-1].attack);
		indexText[1].text = string.Format("{0}(Max: <color=#69EFF1FF>{1}</color>)", plan.upgrade[level-1].defend, plan.upgrade[levelupgrade-1].defend);
		indexText[2].text = string.Format("{0}(Max: <color=#69EFF1FF>{1}</color>)", plan.upgrade[level-1].energy, plan.upgrade[levelupgrade-1].energy);
		txtdes.text = plan.des;
	}
}
