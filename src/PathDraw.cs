/*
 * Keeps an inspector-set array of transforms; its gizmo callback draws nothing.
 */
using UnityEngine;

public class PathDraw : MonoBehaviour {
	
	public Transform[] path;

	void OnDrawGizmos(){
	}
}
