/*
 * An empty component with no fields or methods.
 */
using UnityEngine;

using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Extension;

public class OpenIAPController : MonoBehaviour {

}
