using UnityEngine;

public class NMemory : MonoBehaviour {

    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Runs every frame while enabled, starting an unused-asset unload each time.
        Resources.UnloadUnusedAssets();
	}
}
