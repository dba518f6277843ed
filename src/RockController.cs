/*
 * Fills a pool of pooledAmount inactive rocks from random prefabs and then, on a fixed interval,
 * activates one free rock at this spawner's position and rotation.
 */
using UnityEngine;
using System.Collections.Generic;

public class RockController : MonoBehaviour
{
    public int pooledAmount = 10;
    public GameObject[] rock;
    List<GameObject> rocks;
    int random;
    float moveTime = 5f;

    void Start ()
    {
        rocks = new List<GameObject>();

        for (int i = 0; i < pooledAmount; i++)
        {
            // Range(0, 3) picks index 0, 1 or 2, so rock needs at least three entries.
            GameObject tem = (GameObject)Instantiate(rock[Random.Range(0, 3)]);
            tem.SetActive(false);
            rocks.Add(tem);
        }

        // The first spawn comes after 5 s, then one every 5 s.
        InvokeRepeating("RockMove", moveTime, moveTime);
    }

    void RockMove()
    {
        for (int i = 0; i < rocks.Count; i++)
        {
            // Only the first inactive rock is used per tick; if every rock is active, that tick
            // spawns nothing.
            if (!rocks[i].activeInHierarchy)
            {
                rocks[i].transform.position = transform.position;
                rocks[i].transform.rotation = transform.rotation;

                rocks[i].SetActive(true);
                break;
            }
        }
    }
}
