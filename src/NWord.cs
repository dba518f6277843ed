/*
 * Serves random words from one persistent word list.
 */
using System.Collections.Generic;
using UnityEngine;

public class NWord : MonoBehaviour
{
    public static NWord Instance;
    public List<string> word;
    private int index;

    // Use this for initialization
    void Start ()
    {
		// Any later copy destroys itself, so Instance stays the first one started.
		if (Instance == null)
		{
			Instance = this;
			DontDestroyOnLoad(gameObject);
		}
		else
		{
			Destroy(gameObject);
		}
	}
	
	public string GetWord()
	{
		index = Random.Range(0, word.Count);
		return word[index++];
	}
}
