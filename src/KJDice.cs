using System.Collections.Generic;

/// <summary>Random picks for the sound sets.</summary>
public static class KJDice
{
    /// <summary>A random member of the list; taken out of it when remove is true.</summary>
    public static T TrueRandomMemberOf<T>(List<T> list, bool remove)
    {
        int index = UnityEngine.Random.Range(0, list.Count);
        T member = list[index];
        if (remove)
            list.RemoveAt(index);
        return member;
    }
}
