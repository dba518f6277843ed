// Stand-in for the Spine runtime: a skeleton keeps the animation it plays, its loop and its
// timeScale; nothing is drawn.
using UnityEngine;

namespace Spine
{
    public class AnimationState
    {
        public string Animation { get; private set; }
        public bool Loop { get; private set; }

        public void SetAnimation(int trackIndex, string animationName, bool loop)
        {
            Animation = animationName;
            Loop = loop;
        }
    }
}

namespace Spine.Unity
{
    public class SkeletonAnimation : MonoBehaviour
    {
        public AnimationState state = new AnimationState();
        public bool loop;
        public float timeScale = 1f;

        public string AnimationName
        {
            get { return state.Animation; }
            set { state.SetAnimation(0, value, loop); }
        }
    }

    public class SkeletonAnimator : MonoBehaviour { }

    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class SpineAnimation : System.Attribute { }
}
