/*
 * Row of an invite list; clearing the toggle's listeners on disable keeps reused rows from
 * stacking handlers.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemInviteRandom : MonoBehaviour {
	public Image avatar;
	public Text name;
	public Toggle btToggle;

	void OnDisable(){
		btToggle.onValueChanged.RemoveAllListeners ();
	}
}
