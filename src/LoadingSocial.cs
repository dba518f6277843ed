/*
 * Auto-closing loading overlay: each enable starts a five-second timer that deactivates it, and
 * StopCoroutine() cancels the timer from the latest enable.
 */
using System.Collections;
using UnityEngine;

public class LoadingSocial : MonoBehaviour {
	public static LoadingSocial instance;

	IEnumerator _waitClose;

	void Awake(){
		instance = this;
		_waitClose = WaitClose ();
	}

	void OnEnable(){
		_waitClose = WaitClose ();
		StartCoroutine (_waitClose); 
	}

	IEnumerator WaitClose(){
		yield return new WaitForSeconds (5);
		if (gameObject.activeInHierarchy && gameObject != null) {
			gameObject.SetActive (false);
		}
	}

	public void StopCoroutine(){
		StopCoroutine (_waitClose);
	}
}
