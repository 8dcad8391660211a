// Stand-in for LeanTween (the tween asset): a real localScale tween with an easing and a completion callback, written from the game's calls.
using UnityEngine;

public enum LeanTweenType { linear }

/// One running tween; the setters return it so that calls chain.
public class LTDescr
{
    GameObject subject;
    Vector3 from, to;
    float startTime, duration;
    LeanTweenType ease = LeanTweenType.linear;
    System.Action onComplete;

    internal LTDescr(GameObject obj, Vector3 target, float time)
    {
        subject = obj;
        from = obj.transform.localScale;
        to = target;
        startTime = Time.time;
        duration = time;
        Engine.AddTicker(Tick);
    }

    public LTDescr setEase(LeanTweenType easeType) { ease = easeType; return this; }

    public LTDescr setOnComplete(System.Action callback) { onComplete = callback; return this; }

    bool Tick()
    {
        float t = Time.time - startTime;
        if (t < duration)
        {
            float k = Eased(t / duration);
            subject.transform.localScale = new Vector3(from.x + (to.x - from.x) * k, from.y + (to.y - from.y) * k, from.z + (to.z - from.z) * k);
            return true;
        }
        subject.transform.localScale = to;
        if (onComplete != null) onComplete();
        return false;
    }

    float Eased(float k)
    {
        switch (ease)
        {
            default: return k; // linear
        }
    }
}

public static class LeanTween
{
    /// Scales obj's transform from its current local scale to target over time seconds.
    public static LTDescr scale(GameObject obj, Vector3 target, float time) { return new LTDescr(obj, target, time); }
}
