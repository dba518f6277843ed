/*
 * Drives a 2D body along its up direction at 5 units per second every frame, while growing its
 * scale from 0.1 by 0.1 per frame up to about 2.
 */
using UnityEngine;

public class TestBulletController : MonoBehaviour
{
    private float speed = 5;
    void Start()
    {
        base.gameObject.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
    }

    // Update is called once per frame
    private void Update()
    {
        GetComponent<Rigidbody2D>().velocity = transform.up * speed;
        if (base.gameObject.transform.localScale.x < 2)
        {
            transform.localScale = transform.localScale + new Vector3(0.1f, 0.1f, 0.1f);
        }

    }
}
