/*
 * Moves a pooled rock diagonally down across the screen while the game is unpaused, and disables
 * it 10 seconds after each enable so the pool can reuse it.
 */
using UnityEngine;

public class Rock : MonoBehaviour
{
    int random;

	void Start ()
    {
        // Range(0, 2) returns 0 or 1. A 1 starts the rock at the left edge moving right; a 0
        // starts it at the right edge moving left.
        random = Random.Range(0, 2);

        // Start runs only on first activation, so a reused rock keeps its first direction but
        // begins wherever its spawner placed it.
        if (random == 1)
        {
            transform.position = new Vector3(-3.5f, Random.Range(-3f, 3.4f), 0);
        }
        else
        {
            transform.position = new Vector3(3.5f, Random.Range(-3f, 3.4f), 0);
        }
	}

    private void OnEnable()
    {
        Invoke("DestroyObject", 10f);
    }

    void DestroyObject()
    {
        this.gameObject.SetActive(false);
    }

    private void OnDisable()
    {
        // Clears a pending timer so an earlier enable cannot hide the rock after it has been
        // reused.
        CancelInvoke();
    }

    void Update ()
    {
        if (!Constants.isGamePaused)
        {
            if (random == 1)
            {
                transform.position += new Vector3(0.02f, -0.01f, 0);
            }
            else
            {
                transform.position += new Vector3(-0.02f, -0.01f, 0);
            }
        }
	}
}
