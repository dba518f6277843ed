/*
 * Snaps to the target's position each frame while target is set.
 */
using UnityEngine;

public class FollowObject : MonoBehaviour
{
    public Transform target;

    void Update(){
    	if(target != null) {
			transform.position = target.position;
		}
    }
}
