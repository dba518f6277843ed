/*
 * Only Start does work: it sets offset2Target to 1, clears isMoved and records the current
 * position.
 */
using UnityEngine;
using UnityEngine.UI;

public class FollowGameObject : MonoBehaviour {
	public Transform targetObj;
	public float offset2Target;
	public Camera camera;

	Vector3 vec;
	Vector3 newPos;
	Vector3 screenPos;
	bool isMoved;

	void Start() {
		offset2Target	= 1f;
		isMoved			= false;
		newPos			= transform.position;
	}

	void LateUpdate(){
	}

}
