/*
 * Plays the upgrade showcase for the plane whose id is selected, once per request. When
 * Constants.isShowAnim is raised, the matching component clears it. Unless the main animator
 * already has isUpgrade set, it also sets isUpgrade on all three animators 3 seconds later.
 */
using UnityEngine;
using Spine.Unity;
using System.Collections;

public class ShowPlaneAnim : MonoBehaviour
{
    [SpineAnimation]
    public string anim1;

    [SpineAnimation]
    public string anim2;

    [SpineAnimation]
    public string upgradeAnim;

    public Animator skeleton;
    public Animator skeleton1;
    public Animator skeleton2;

    public int id;

    void Update()
    {
        if (id == Constants.currentPlane && Constants.isShowAnim)
        {
            if (!skeleton.GetBool("isUpgrade"))
            {
                StartCoroutine(ShowAnim());
                // The flag is cleared in both branches, so each request starts at most one
                // coroutine, and only a component with the matching id consumes it.
                Constants.isShowAnim = false;
            }
            else
            {
                Constants.isShowAnim = false;
            }
        }
    }

    IEnumerator ShowAnim()
    {
        yield return new WaitForSeconds(3);
        skeleton1.SetBool("isUpgrade", true);
        skeleton2.SetBool("isUpgrade", true);
        skeleton.SetBool("isUpgrade", true);
    }
}
