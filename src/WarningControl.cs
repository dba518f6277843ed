/*
 * Plays Anim1 at Start, switches to a looping Anim2 after 1 s, then disables the object 1.5 s
 * later; Start runs once per component, so re-enabling the object does not replay this sequence.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WarningControl : MonoBehaviour
{

    [Spine.Unity.SpineAnimation]
    public string Anim1;

    [Spine.Unity.SpineAnimation]
    public string Anim2;

    Spine.Unity.SkeletonAnimation skeletonAnim;
    private void Start()
    {
        skeletonAnim = GetComponent<Spine.Unity.SkeletonAnimation>();
        skeletonAnim.AnimationName = Anim1;
        StartCoroutine(ChangeAnim());
    }

    IEnumerator ChangeAnim()
    {
        yield return new WaitForSeconds(1f);
        skeletonAnim.loop = true;
        skeletonAnim.AnimationName = Anim2;
        yield return new WaitForSeconds(1.5f);
        gameObject.SetActive(false);
    }
}
