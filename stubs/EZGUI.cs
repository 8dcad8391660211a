// Stand-in for EZ GUI (the GUI asset): panels, sprite texts, 3D buttons and the colour/rotation tweens, written from the game's calls.
using System.Runtime.CompilerServices;
using UnityEngine;

/// A GUI panel; BringIn grows it to scale 1 and Dismiss shrinks it to 0 over 0.3 s. Active state is never touched.
public class UIPanel : MonoBehaviour
{
    const float TransitionTime = 0.3f;

    public void BringIn() { PanelScale.Start(this, new Vector3(1f, 1f, 1f), TransitionTime); }

    public void Dismiss() { PanelScale.Start(this, new Vector3(0f, 0f, 0f), TransitionTime); }
}

/// A text label.
public class SpriteText : MonoBehaviour
{
    public Color color = Color.white;
    string text = string.Empty;

    public string Text { get { return text; } set { text = value ?? string.Empty; } }
    public Color Color { get { return color; } set { color = value; } }
}

/// A button whose press calls scriptWithMethodToInvoke.methodToInvoke.
public class UIButton3D : MonoBehaviour
{
    public MonoBehaviour scriptWithMethodToInvoke;
    public string methodToInvoke = string.Empty;
    string text = string.Empty;

    public string Text { get { return text; } set { text = value ?? string.Empty; } }
}

/// Base of the tweens: waits for the delay, reads the start value, eases towards the target each frame
/// (through Engine.AddTicker) and calls the end delegate when done. A new tween of the same kind on the same
/// target stops the running one.
public abstract class EZAnimation
{
    public enum ANIM_MODE { To }

    public delegate float Interpolator(float time, float start, float delta, float duration);
    public delegate void CompletionDelegate(EZAnimation anim);

    public static float linear(float time, float start, float delta, float duration)
    {
        if (duration <= 0f) return start + delta;
        return start + delta * (time / duration);
    }

    public static float bounceOut(float time, float start, float delta, float duration)
    {
        float t = duration <= 0f ? 1f : time / duration;
        float k;
        if (t < 1f / 2.75f) k = 7.5625f * t * t;
        else if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; k = 7.5625f * t * t + 0.75f; }
        else if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; k = 7.5625f * t * t + 0.9375f; }
        else { t -= 2.625f / 2.75f; k = 7.5625f * t * t + 0.984375f; }
        return start + delta * k;
    }

    protected Interpolator interpolator;
    protected float duration;
    CompletionDelegate startDelegate, endDelegate;
    ConditionalWeakTable<object, EZAnimation> running;
    object target;
    float startTime;
    bool started, stopped;

    /// Reads the current value of the target (the start of the tween).
    protected abstract void ReadStart();
    /// Writes the value at time t (0..duration); at the end writes the target exactly.
    protected abstract void Apply(float t, bool atEnd);

    protected float Ease(float t, float from, float to)
    {
        return interpolator(t, from, to - from, duration);
    }

    protected void Run(ConditionalWeakTable<object, EZAnimation> table, object tweenTarget,
        Interpolator interp, float dur, float delay, CompletionDelegate startDel, CompletionDelegate endDel)
    {
        running = table;
        target = tweenTarget;
        interpolator = interp ?? linear;
        duration = dur;
        startDelegate = startDel;
        endDelegate = endDel;
        EZAnimation old;
        if (table.TryGetValue(target, out old)) old.stopped = true;
        table.AddOrUpdate(target, this);
        startTime = Time.time + delay;
        if (delay <= 0f) Begin();
        Engine.AddTicker(Tick);
    }

    void Begin()
    {
        started = true;
        ReadStart();
        if (startDelegate != null) startDelegate(this);
    }

    bool Tick()
    {
        if (stopped) return false;
        if (!started)
        {
            if (Time.time < startTime) return true;
            Begin();
            if (stopped) return false;
        }
        float t = Time.time - startTime;
        if (t < duration)
        {
            Apply(t, false);
            return true;
        }
        Apply(duration, true);
        stopped = true;
        EZAnimation current;
        if (running.TryGetValue(target, out current) && current == this) running.Remove(target);
        if (endDelegate != null) endDelegate(this);
        return false;
    }

    protected Color EaseColor(float t, Color from, Color to, bool atEnd)
    {
        if (atEnd) return to;
        return new Color(Ease(t, from.r, to.r), Ease(t, from.g, to.g), Ease(t, from.b, to.b), Ease(t, from.a, to.a));
    }
}

/// Fades a material's colour.
public class FadeMaterial : EZAnimation
{
    static readonly ConditionalWeakTable<object, EZAnimation> Running = new ConditionalWeakTable<object, EZAnimation>();
    Material material;
    Color value, from, to;

    public static FadeMaterial Do(Material mat, ANIM_MODE mode, Color color, Interpolator interp, float duration, float delay,
        CompletionDelegate startDel = null, CompletionDelegate endDel = null)
    {
        var anim = new FadeMaterial { material = mat, value = color };
        anim.Run(Running, mat, interp, duration, delay, startDel, endDel);
        return anim;
    }

    protected override void ReadStart()
    {
        from = material.color;
        to = value;
    }

    protected override void Apply(float t, bool atEnd) { material.color = EaseColor(t, from, to, atEnd); }
}

/// Fades a SpriteText's colour.
public class FadeText : EZAnimation
{
    static readonly ConditionalWeakTable<object, EZAnimation> Running = new ConditionalWeakTable<object, EZAnimation>();
    SpriteText spriteText;
    Color value, from, to;

    public static FadeText Do(SpriteText text, ANIM_MODE mode, Color color, Interpolator interp, float duration, float delay,
        CompletionDelegate startDel = null, CompletionDelegate endDel = null)
    {
        var anim = new FadeText { spriteText = text, value = color };
        anim.Run(Running, text, interp, duration, delay, startDel, endDel);
        return anim;
    }

    protected override void ReadStart()
    {
        from = spriteText.Color;
        to = value;
    }

    protected override void Apply(float t, bool atEnd) { spriteText.Color = EaseColor(t, from, to, atEnd); }
}

/// Turns a GameObject's local Euler angles to a target, each axis the short way round.
public class AnimateRotation : EZAnimation
{
    static readonly ConditionalWeakTable<object, EZAnimation> Running = new ConditionalWeakTable<object, EZAnimation>();
    GameObject subject;
    Vector3 value, from, to;

    public static AnimateRotation Do(GameObject obj, ANIM_MODE mode, Vector3 euler, Interpolator interp, float duration, float delay,
        CompletionDelegate startDel = null, CompletionDelegate endDel = null)
    {
        var anim = new AnimateRotation { subject = obj, value = euler };
        anim.Run(Running, obj, interp, duration, delay, startDel, endDel);
        return anim;
    }

    static float ShortDelta(float from, float to)
    {
        float d = (to - from) % 360f;
        if (d > 180f) d -= 360f;
        if (d < -180f) d += 360f;
        return d;
    }

    protected override void ReadStart()
    {
        from = subject.transform.localEulerAngles;
        to = new Vector3(from.x + ShortDelta(from.x, value.x), from.y + ShortDelta(from.y, value.y), from.z + ShortDelta(from.z, value.z));
    }

    protected override void Apply(float t, bool atEnd)
    {
        // At the end the tween lands on the exact target angles it was given.
        subject.transform.localEulerAngles = atEnd ? value : new Vector3(Ease(t, from.x, to.x), Ease(t, from.y, to.y), Ease(t, from.z, to.z));
    }
}

/// The panel transition: scales the panel's transform linearly to a target.
class PanelScale : EZAnimation
{
    static readonly ConditionalWeakTable<object, EZAnimation> Running = new ConditionalWeakTable<object, EZAnimation>();
    UIPanel panel;
    Vector3 from, to;

    public static void Start(UIPanel panel, Vector3 target, float duration)
    {
        var anim = new PanelScale { panel = panel, to = target };
        anim.Run(Running, panel, linear, duration, 0f, null, null);
    }

    protected override void ReadStart() { from = panel.transform.localScale; }

    protected override void Apply(float t, bool atEnd)
    {
        panel.transform.localScale = atEnd ? to : new Vector3(Ease(t, from.x, to.x), Ease(t, from.y, to.y), Ease(t, from.z, to.z));
    }
}
