/*
 * Handles a yes/no banner. Yes advances the level-4 tutorial step when that tutorial is active,
 * then swaps the banner for the item panel. No only hides the banner.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIUpgradeBannerControl : MonoBehaviour
{
	public Button yes;
	public Button no;

	public GameObject showItemPanel;

	void Start () {
		yes.onClick.AddListener (() => YesClick ());
		no.onClick.AddListener (() => NoClick ());
	}

	void YesClick() {
		if (TutorialController.instance.isTutorialLevel4) {
			TutorialController.instance.CheckTutorialLevel4 ();
		}
		gameObject.SetActive (false);
		showItemPanel.SetActive (true);
	}

	void NoClick() {
		gameObject.SetActive (false);
	}


}
