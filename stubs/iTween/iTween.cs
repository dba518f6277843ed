// Stand-in for iTween, the community tweening script, with iTweenPath: MoveTo moves an object to a
// point, or along a named path's nodes, over the given time after the given delay; Stop ends them.
// Easing is kept as given and the object moves evenly.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear }

    Vector3[] points;
    float time, delay, elapsed;

    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Vector3 position, float time)
    {
        MoveTo(target, Hash("position", position, "time", time));
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        var tween = target.AddComponent<iTween>();
        var path = args["path"] as Vector3[] ?? new[] { (Vector3)args["position"] };
        tween.points = new Vector3[path.Length + 1];
        tween.points[0] = target.transform.position;
        path.CopyTo(tween.points, 1);
        tween.time = args["time"] is float t ? t : 1f;
        tween.delay = args["delay"] is float d ? d : 0f;
    }

    /// <summary>Stops the tweens running on the object.</summary>
    public static void Stop(GameObject target)
    {
        foreach (iTween tween in target.components.OfType<iTween>().ToList()) DestroyImmediate(tween);
    }

    void Update()
    {
        if (delay > 0) { delay -= Time.deltaTime; return; }
        elapsed += Time.deltaTime;
        float along = (time > 0 ? Mathf.Clamp01(elapsed / time) : 1f) * (points.Length - 1);
        int leg = Mathf.Min((int)along, points.Length - 2);
        transform.position = leg < 0 ? points[0] : Vector3.Lerp(points[leg], points[leg + 1], along - leg);
        if (elapsed >= time) Destroy(this);
    }
}

public class iTweenPath : MonoBehaviour
{
    static readonly Dictionary<string, iTweenPath> paths = new Dictionary<string, iTweenPath>();

    public string pathName = "";
    public List<Vector3> nodes = new List<Vector3>();

    void OnEnable() { paths[pathName.ToLower()] = this; }

    public static Vector3[] GetPath(string requestedName)
    {
        return paths.TryGetValue(requestedName.ToLower(), out iTweenPath path) && path ? path.nodes.ToArray() : new Vector3[0];
    }
}
