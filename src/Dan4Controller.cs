/*
 * Grows the object to 1.13 by 1.5 over 0.1 s on start and each re-enable, resetting to 0.1 scale
 * when disabled.
 */
using UnityEngine;

public class Dan4Controller : MonoBehaviour
{
	private void Start() {
		Vector3 newScale = new Vector3(1.13f, 1.5f, 1);  
		LeanTween.scale(gameObject, newScale, 0.1f);
	}

	private void OnDisable() {
        transform.localScale = new Vector3(0.1f, 0.1f, 1);
    }

	private void OnEnable() {
		if(LeanTween.isTweening(gameObject) == false) {
			Vector3 newScale = new Vector3(1.13f, 1.5f, 1);  
			LeanTween.scale(gameObject, newScale, 0.1f);
		}
	}
}
