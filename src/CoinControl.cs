/*
 * Starts one two-second tween toward the Player object whenever inside is set.
 */
using UnityEngine;

public class CoinControl : MonoBehaviour {
	Vector3 distance;

	bool inside;

	private void FixedUpdate () {
		if(inside)
		{
			iTween.MoveTo(this.gameObject, GameObject.Find("Player").transform.position, 2f);
			inside = false;			
		}
	}
}
