/*
 * Pooled core object: SetInfo places and activates it, OnEnable pushes it randomly, and OnDisable
 * returns it to its typeCore pool.
 */
using UnityEngine;

public class CoreController : MonoBehaviour
{
	public int typeCore;
	Rigidbody2D rBody;

	private void Awake() {
		rBody = GetComponent<Rigidbody2D>();
	}

	private void OnEnable() {
		rBody.AddForce(Random.insideUnitCircle);
	}

	public void OnDisable() {
		if(GameManager.Instance != null) {
			switch (typeCore) {
				case 1:
					GameManager.Instance.corePool1.Store(this);
					break;
				
				case 2:
					GameManager.Instance.corePool2.Store(this);
					break;
				
				case 3:
					GameManager.Instance.corePool3.Store(this);
					break;
			}
		}
	}

	public void SetInfo(Vector3 newPos) {
		// Places it within half a unit of newPos; activating afterwards runs OnEnable's random
		// push.
		transform.position = newPos + Random.insideUnitSphere / 2;
        gameObject.SetActive(true);
	}
}
