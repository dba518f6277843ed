using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A pool of copies of one prefab. New hands out a stored copy, or a new one when none is stored,
/// inactive: the caller's SetInfo places and activates it. A copy goes back with Store, which the
/// pooled scripts call when they are deactivated.
/// </summary>
public class Pool<T> where T : Component
{
    readonly GameObject prefab;
    readonly Transform parent;
    readonly Stack<T> stored = new Stack<T>();

    public Pool(GameObject prefab, Transform parent)
    {
        this.prefab = prefab;
        this.parent = parent;
    }

    public T New()
    {
        while (stored.Count > 0)
        {
            T item = stored.Pop();
            if (item != null && !item.gameObject.activeSelf)
            {
                return item;
            }
        }
        GameObject copy = Object.Instantiate(prefab, parent);
        copy.SetActive(false);
        copy.name = prefab.name;
        return copy.GetComponent<T>();
    }

    public void Store(T item)
    {
        if (!stored.Contains(item))
        {
            stored.Push(item);
        }
    }
}
