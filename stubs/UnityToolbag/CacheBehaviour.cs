// Stand-in for UnityToolbag's CacheBehaviour, the community script: a MonoBehaviour that keeps its
// transform at hand.
using UnityEngine;

namespace UnityToolbag
{
    public class CacheBehaviour : MonoBehaviour
    {
        Transform cachedTransform;

        public Transform transformH { get { return cachedTransform ? cachedTransform : (cachedTransform = transform); } }
    }
}
