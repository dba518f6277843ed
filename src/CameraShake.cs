// Transform of the camera to shake. Grabs the gameObject's transform
// if null.
using UnityEngine;

public class CameraShake : MonoBehaviour
{
	public Transform camTransform;

	// Amplitude of the shake. A larger value shakes the camera harder.
	public float shakeAmount;
	public float decreaseFactor;

	Vector3 originalPos;

	void Awake ()
	{      
        if (camTransform == null) {
            camTransform = GetComponent (typeof(Transform)) as Transform;
        }
    }

    void OnEnable()
    {
        // Rest position is captured only on enable, so any other move of this transform is
        // overwritten every frame.
        originalPos = camTransform.localPosition;
    }

    void Update()
    {
        if (Constants.isShake > 0)
                {
                    camTransform.localPosition = originalPos + Random.insideUnitSphere * shakeAmount;

                    // Counts down the shared shake time; with decreaseFactor 2, an isShake of 1
                    // lasts half a second.
                    Constants.isShake -= Time.deltaTime * decreaseFactor;
        }
        else
        {
                    Constants.isShake = 0f;
                    camTransform.localPosition = originalPos;
        }
    }
}
