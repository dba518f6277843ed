/*
 * Static helpers built on one shared random generator: splitting a text asset into lines,
 * shuffling lists in place, and making random strings.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Linq;
using System.Security.Cryptography;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class NFile : MonoBehaviour
{
    /// <summary>
    /// Every method here draws from this one generator, so repeated calls continue a single random
    /// sequence instead of each creating its own.
    /// </summary>
    public static System.Random rng = new System.Random();
    public static List<string> TextAssetToList(TextAsset ta)
    {
        List<string> data = new List<string>();
        // Splits on '\n' only, so "a\nb\n" gives "a", "b" and an empty last entry, and lines
        // ending in "\r\n" keep their '\r'.
        string[] lines = ta.text.Split('\n');
        foreach (string s in lines)
        {
            data.Add(s);
        }
        return data;
    }

    /// <summary>
    /// This is a Fisher–Yates shuffle. With three items, n=2 swaps slot 2 with a pick from 0..2,
    /// then n=1 swaps slot 1 with a pick from 0..1.
    /// </summary>
    public static void Shuffle<T>(IList<T> list)
    {
        int n = list.Count;
        while (n > 1)
        {
            n--;
            // Next's bound is exclusive, so n + 1 lets k equal n, and the item may stay where it
            // is.
            int k = rng.Next(n + 1);
            T value = list[k];
            list[k] = list[n];
            list[n] = value;
        }
    }

    /// <summary>
    /// The first loop swaps only positions from countEasy up. The second shuffles the first countEasy
    /// items among themselves, so easy words stay at the front. countEasy must not exceed
    /// list.Count.
    /// </summary>
    public static void ShuffleNonFirst<T>(IList<T> list,int countEasy)//สลับคำศัพท์
    {
        int n = list.Count;
        while (n > 1)
        {
            n--;
            int k = rng.Next(n + 1);
            if (k >= countEasy)
            {
                T value = list[k];
                list[k] = list[n];
                list[n] = value;
            }
        }
        int n2 = countEasy;
        while (n2 > 1)
        {
            n2--;
            int k2 = rng.Next(n2 + 1);
            T value2 = list[k2];
            list[k2] = list[n2];
            list[n2] = value2;
        }
    }

    /// <summary>
    /// Each character is drawn on its own from chars, so repeats are allowed, and a length of 0
    /// gives an empty string.
    /// </summary>
    public static string RandomString(int length, string chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZ")
    {
        return new string(Enumerable.Repeat(chars, length)
            .Select(s => s[rng.Next(s.Length)]).ToArray());
    }
}
