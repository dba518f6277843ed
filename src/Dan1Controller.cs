/*
 * Tweens the object up to a level-based size over 0.12 s, resetting to 0.3 when disabled so each
 * enable grows again.
 */
using UnityEngine;

public class Dan1Controller : MonoBehaviour
{
	float offset;

	private void Start() {
		// Level 3: offset 2, scale 1.8 by 1.9.
		offset = PlayerPrefs.GetInt("level", 1) - 1;
		Vector3 newScale = new Vector3(1.4f + offset*.2f, 1.5f + .2f*offset, 1);  
		LeanTween.scale(gameObject, newScale, 0.12f);
	}

	private void OnDisable() {
        transform.localScale = new Vector3(0.3f, 0.3f, 1);
    }

	private void OnEnable() {
		if(LeanTween.isTweening(gameObject) == false) {
			Vector3 newScale = new Vector3(1.4f + offset*.2f, 1.5f + .2f*offset, 1);  
			LeanTween.scale(gameObject, newScale, 0.12f);
		}
	}
}
