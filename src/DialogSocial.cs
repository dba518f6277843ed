/*
 * Shows a short notice that slides bgDialog from its starting spot to target over one second, then
 * hides it three seconds after it appears and puts it back at the start.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class DialogSocial : MonoBehaviour {
	public static DialogSocial instance;

	public GameObject target;
	public GameObject bgDialog;

	public Text txtDialog;

	Vector3 positionTxt;

	private IEnumerator disappearTxt;

	// Use this for initialization
	void Start () {
		if (instance == null)
			instance = this; 
		positionTxt = bgDialog.transform.position;
	}

	void SetDefaultPos(){
		bgDialog.transform.position = positionTxt;
	}

	public void ShowDialog (string notice) {
		// Cancelling the running tween and the pending hide timer first lets a new notice restart
		// cleanly, so the previous call's timer cannot hide it early.
		LeanTween.cancel (bgDialog);
		if (disappearTxt != null) {
			StopCoroutine (disappearTxt);
		}

		SetDefaultPos ();
		bgDialog.SetActive (true);
		txtDialog.text = notice;
		LeanTween.move (bgDialog, target.transform.position, 1f);
		disappearTxt = DisappearTxt ();
		StartCoroutine (disappearTxt);
	}

	IEnumerator DisappearTxt(){
		yield return new WaitForSeconds (3);
		bgDialog.SetActive (false);
		bgDialog.transform.position = positionTxt;
	}

}
