using UnityEngine;

/// <summary>
/// Holds only the isSub flag; ShowSubDialog and the lifecycle methods are empty.
/// </summary>
public class NSub : MonoBehaviour
{
    public bool isSub = true;
    // Start is called before the first frame update
    void Start()
    {
        
		
	}
    public void ShowSubDialog()
    {
        
	}
    // Update is called once per frame
    void Update()
    {
        
    }
}
