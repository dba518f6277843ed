/*
 * Destroys its object 1.8 seconds after its first frame.
 */
using UnityEngine;

public class DuoiDan6Control : MonoBehaviour
{
	private void Start() {
		Destroy(gameObject, 1.8f);
	}
}
