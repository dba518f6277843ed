/*
 * Registers this plane's circle collider with MyPlaneController and picks its Spine animation from
 * the level type and the plane's level. For plane 9 it also sets the laser width.
 * MyPlaneController.instance must exist before this Awake runs.
 */
using UnityEngine;
using Spine;
using Spine.Unity;

public class SpineCharacter : MonoBehaviour
{
    SkeletonAnimation skeleton;

    [SpineAnimation]
    public string level1Anim;
    [SpineAnimation]
    public string level2Anim;

    public Transform laserPlane9;

    void Awake()
    {
        MyPlaneController.instance.colliderPlayer = this.gameObject.GetComponent<CircleCollider2D>();
        skeleton = GetComponent<SkeletonAnimation>();
    }

    void Start()
    {
        if (Constants.currentLevel == LEVEL_TYPE.LEVEL1)
        {
            // LEVEL1 always uses level2Anim, whatever the plane's level.
            skeleton.AnimationName = level2Anim;
        }
        else
        {
            // PLANE_3 keeps the animation already set on its SkeletonAnimation.
            if(Constants.currentPlane != PLANE.PLANE_3)
            {
                // Levels up to 4 use level1Anim; level 5 and above use level2Anim.
                if (MyPlaneController.instance.level <= 4)
                {
                    skeleton.AnimationName = level1Anim;
                }
                else
                {
                    skeleton.AnimationName = level2Anim;
                }
            }

            if (Constants.currentPlane == PLANE.PLANE_9)
            {
                // Levels 4 to 6 widen the laser to 0.8 and levels 7 and up to 1.2; below 4 the
                // scale is left as it is.
                if (MyPlaneController.instance.level >= 4 && MyPlaneController.instance.level <= 6)
                {
                    laserPlane9.localScale = new Vector3(0.8f, 0.75f, 1f);
                }

                if (MyPlaneController.instance.level >= 7)
                {
                    laserPlane9.localScale = new Vector3(1.2f, 0.75f, 1f);
                }
            }
        }
    }
}
