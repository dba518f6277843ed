using UnityEngine;

public class SlideController : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		GetComponent<ScrollSnapRect> ().enabled = true;
		// The page the carousel snaps to is the plane shown on the menu.
		GetComponent<ScrollSnapRect> ().onPageChange.AddListener (page => {
			// Pages count from 0 and planes from 1, so page 0 selects plane 1.
			Constants.currentPlane.Value = page + 1;
			MenuEventListener.instance.CheckActive ();
		});
	}
	void OnEnable ()
	{
		GetComponent<ScrollSnapRect> ().enabled = true;
	}

	void OnDisable ()
	{
		GetComponent<ScrollSnapRect> ().UnRegisterSpawnObject ();
	}
}
