/*
 * Defines a component whose Start method has an empty body.
 */
using UnityEngine;

public class ShowAnimationMenu : MonoBehaviour {
    void Start () {
		
	}
}
