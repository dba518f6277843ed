// Stand-in for LeanTween, the community tweening script: a tween moves its value from where it is
// to the target over the frames of game time, then calls its completion. The easing asked for is
// accepted and the value moves evenly.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public enum LeanTweenType { easeInOutElastic }

public class LTDescr
{
    internal GameObject target;
    internal Action<float> apply;
    internal float time, delay, elapsed;
    internal Action onComplete;

    public LTDescr setEase(LeanTweenType ease) { return this; }
    public LTDescr setEaseOutBack() { return this; }
    public LTDescr setEaseInBack() { return this; }
    public LTDescr setEaseInOutBack() { return this; }
    public LTDescr setDelay(float seconds) { delay = seconds; return this; }
    public LTDescr setOnComplete(Action callback) { onComplete = callback; return this; }
}

public class LeanTween : MonoBehaviour
{
    static readonly List<LTDescr> tweens = new List<LTDescr>();
    static LeanTween runner;

    static LTDescr Add(GameObject target, float time, Func<Action<float>> start)
    {
        if (!runner)
        {
            var holder = new GameObject("~LeanTween");
            DontDestroyOnLoad(holder);
            runner = holder.AddComponent<LeanTween>();
            tweens.Clear();
        }
        var tween = new LTDescr { target = target, time = time };
        Action<float> apply = null;
        tween.apply = t => (apply ?? (apply = start()))(t);
        // The list grows without a bound here, whereas the real LeanTween keeps a fixed number of
        // tween slots (400 unless initialised otherwise) and reports an error when they run out.
        tweens.Add(tween);
        return tween;
    }

    static Action<float> Between(Vector3 from, Vector3 to, Action<Vector3> set)
    {
        return t => set(Vector3.Lerp(from, to, t));
    }

    public static LTDescr scale(GameObject target, Vector3 to, float time)
    {
        return Add(target, time, () => Between(target.transform.localScale, to, v => target.transform.localScale = v));
    }
    public static LTDescr scale(RectTransform target, Vector3 to, float time) { return scale(target.gameObject, to, time); }
    public static LTDescr move(GameObject target, Vector3 to, float time)
    {
        return Add(target, time, () => Between(target.transform.position, to, v => target.transform.position = v));
    }
    public static LTDescr moveLocal(GameObject target, Vector3 to, float time)
    {
        return Add(target, time, () => Between(target.transform.localPosition, to, v => target.transform.localPosition = v));
    }
    public static LTDescr moveY(GameObject target, float to, float time)
    {
        return Add(target, time, () =>
        {
            Vector3 from = target.transform.position;
            return Between(from, new Vector3(from.x, to, from.z), v => target.transform.position = v);
        });
    }
    public static LTDescr alpha(GameObject target, float to, float time)
    {
        return Add(target, time, () =>
        {
            var sprite = target.GetComponent<SpriteRenderer>();
            var graphic = target.GetComponent<UnityEngine.UI.Graphic>();
            Color c = sprite != null ? sprite.color : graphic != null ? graphic.color : Color.white;
            float from = c.a;
            return t =>
            {
                c.a = Mathf.Lerp(from, to, t);
                if (sprite != null) sprite.color = c;
                if (graphic != null) graphic.color = c;
            };
        });
    }

    public static bool isTweening(GameObject target) { return tweens.Any(t => t.target == target); }
    public static void cancel(GameObject target) { tweens.RemoveAll(t => t.target == target); }

    void Update()
    {
        foreach (LTDescr tween in tweens.ToList())
        {
            if (!tween.target) { tweens.Remove(tween); continue; }
            if (tween.delay > 0) { tween.delay -= Time.deltaTime; continue; }
            tween.elapsed += Time.deltaTime;
            tween.apply(tween.time > 0 ? Mathf.Clamp01(tween.elapsed / tween.time) : 1f);
            if (tween.elapsed >= tween.time && tweens.Remove(tween)) tween.onComplete?.Invoke();
        }
    }
}
