/*
 * A showcase variant that, while its id is the selected plane, fires the upgrade trigger on its
 * three animators once per interval, up to a set count. Each enable clears isReturn and restarts
 * the count.
 */
using UnityEngine;
using Spine.Unity;

public class ShowPlane4Anim : ShowPlaneAnim {

    private float timer;
    private int currentUpgrade;
    [SerializeField] private int upgradeMaxTime = 3;
    private float changeAnimTime = 3f;

    void OnEnable()
    {
        skeleton.SetBool("isReturn", false);
        skeleton1.SetBool("isReturn", false);
        skeleton2.SetBool("isReturn", false);

        currentUpgrade = 0;
        timer = 0;
    }

    void Update()
    {
        timer += Time.deltaTime;
        // The timer runs even when the plane is not selected. With the defaults, triggers fire
        // about 3, 6 and 9 seconds after enable.
        if (id == Constants.currentPlane && currentUpgrade < upgradeMaxTime && timer > changeAnimTime)
        {
            skeleton.SetTrigger("upgrade");
            skeleton1.SetTrigger("upgrade");
            skeleton2.SetTrigger("upgrade");
            currentUpgrade++;
            timer = 0f;
        }
    }
}
