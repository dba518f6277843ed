using UnityEngine;

public class NSetContentScrollBar : MonoBehaviour {
    public RectTransform rec;
    // Use this for initialization
    void Start () {
        // The short delay gives rec time to get its size before it is read.
        this.Invoke("DelaySetHeight", 0.1f);
	}

    private void DelaySetHeight()
    {
        // Keeps this rect's width and sets its height to rec's height plus 150 units.
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().sizeDelta.x, rec.sizeDelta.y+150f);
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
