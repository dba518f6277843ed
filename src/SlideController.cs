using UnityEngine;

public class SlideController : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		GetComponent<ScrollSnapRect> ().enabled = true;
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
