// Stand-in for the LeanTween plug-in: one tween, set up by chained setters (ease, delay, loops, callbacks)
// and advanced by the LeanTween driver each frame.
using System;
using UnityEngine;

public class LTDescr
{
    internal enum Kind
    {
        Move,
        MoveLocal,
        MoveLocalX,
        Scale,
        Value,
        ValueVector3,
        DelayedCall
    }

    private static int _lastId;

    /// <summary>The tween's unique id, for LeanTween.cancel.</summary>
    public readonly int id = ++_lastId;
    public Action onComplete;
    internal Action<object> onCompleteObject;

    internal readonly Kind _kind;
    internal readonly GameObject _target;
    internal readonly float _time;
    internal Vector3 _from;
    internal Vector3 _to;
    internal bool _hasFrom;
    internal Action<float> _onUpdateFloat;
    internal Action<Vector3> _onUpdateVector3;
    internal bool _removed;

    private object _onCompleteParam;
    private LeanTweenType _ease = LeanTweenType.linear;
    private float _delay;
    private bool _started;
    private float _passed;
    private float _direction = 1f;
    private bool _pingPong;
    private bool _looping;
    private int _loopCount = -1;
    private int _loopsDone;

    internal LTDescr(Kind kind, GameObject target, float time)
    {
        _kind = kind;
        _target = target;
        _time = time;
    }

    public LTDescr setEase(LeanTweenType easeType)
    {
        _ease = easeType;
        return this;
    }

    public LTDescr setDelay(float delay)
    {
        _delay = delay;
        return this;
    }

    public LTDescr setOnComplete(Action onComplete)
    {
        this.onComplete = onComplete;
        return this;
    }

    public LTDescr setOnCompleteParam(object onCompleteParam)
    {
        _onCompleteParam = onCompleteParam;
        return this;
    }

    public LTDescr setOnUpdate(Action<float> onUpdate)
    {
        _onUpdateFloat = onUpdate;
        return this;
    }

    /// <summary>Goes to the end and back again, forever unless setRepeat gives the number of round trips.</summary>
    public LTDescr setLoopPingPong()
    {
        _pingPong = true;
        _looping = true;
        return this;
    }

    /// <summary>The number of loops (round trips when ping-ponging); a negative count loops forever.</summary>
    public LTDescr setRepeat(int repeat)
    {
        _loopCount = repeat;
        _looping = true;
        return this;
    }

    internal void Advance(float dt)
    {
        if (_kind != Kind.DelayedCall && _target == null)
        {
            // The object went away: the tween ends without its callbacks, as LeanTween drops it.
            LeanTween.Remove(this);
            return;
        }
        if (_kind == Kind.DelayedCall)
        {
            _passed += dt;
            if (_passed >= _time) Finish();
            return;
        }
        if (!_started)
        {
            if (_delay > 0f)
            {
                _delay -= dt;
                if (_delay > 0f) return;
                dt = -_delay;
            }
            _started = true;
            if (!_hasFrom) _from = Current();
        }
        _passed += dt * _direction;
        bool atEnd = _direction > 0f && (_time <= 0f || _passed >= _time);
        bool atStart = _direction < 0f && _passed <= 0f;
        if (atEnd) _passed = Math.Max(_time, 0f);
        if (atStart) _passed = 0f;
        Apply(_time <= 0f ? (_direction > 0f ? 1f : 0f) : _passed / _time);
        if (_removed) return;
        if (atEnd)
        {
            if (_pingPong)
            {
                _direction = -1f;
            }
            else if (_looping && NextLoop())
            {
                _passed = 0f;
            }
            else
            {
                Finish();
            }
        }
        else if (atStart)
        {
            if (NextLoop()) _direction = 1f;
            else Finish();
        }
    }

    private bool NextLoop()
    {
        _loopsDone++;
        return _loopCount < 0 || _loopsDone < _loopCount;
    }

    private void Finish()
    {
        LeanTween.Remove(this);
        if (onCompleteObject != null) onCompleteObject(_onCompleteParam);
        if (onComplete != null) onComplete();
    }

    private Vector3 Current()
    {
        var t = _target.transform;
        switch (_kind)
        {
            case Kind.Move: return t.position;
            case Kind.MoveLocal: return t.localPosition;
            case Kind.MoveLocalX: return new Vector3(t.localPosition.x, 0f, 0f);
            case Kind.Scale: return t.localScale;
            default: return _from;
        }
    }

    private void Apply(float ratio)
    {
        float e = LeanTweenEasing.Evaluate(_ease, ratio);
        var value = _from + (_to - _from) * e;
        var t = _target.transform;
        switch (_kind)
        {
            case Kind.Move:
                t.position = value;
                break;
            case Kind.MoveLocal:
                t.localPosition = value;
                break;
            case Kind.MoveLocalX:
                var p = t.localPosition;
                p.x = value.x;
                t.localPosition = p;
                break;
            case Kind.Scale:
                t.localScale = value;
                break;
            case Kind.Value:
                if (_onUpdateFloat != null) _onUpdateFloat(value.x);
                break;
            case Kind.ValueVector3:
                if (_onUpdateVector3 != null) _onUpdateVector3(value);
                break;
        }
    }
}

/// <summary>The easing curves (Robert Penner's equations), from a ratio of 0..1 to a progress of 0..1.</summary>
internal static class LeanTweenEasing
{
    internal static float Evaluate(LeanTweenType type, float t)
    {
        const float s = 1.70158f;
        const float s2 = s * 1.525f;
        switch (type)
        {
            case LeanTweenType.easeInQuad: return t * t;
            case LeanTweenType.easeOutQuad: return -t * (t - 2f);
            case LeanTweenType.easeInOutQuad: return t < 0.5f ? 2f * t * t : -1f + (4f - 2f * t) * t;
            case LeanTweenType.easeInCubic: return t * t * t;
            case LeanTweenType.easeOutCubic: return Pow(t - 1f, 3) + 1f;
            case LeanTweenType.easeInOutCubic: return t < 0.5f ? 4f * t * t * t : Pow(2f * t - 2f, 3) / 2f + 1f;
            case LeanTweenType.easeInQuart: return Pow(t, 4);
            case LeanTweenType.easeOutQuart: return 1f - Pow(t - 1f, 4);
            case LeanTweenType.easeInOutQuart: return t < 0.5f ? 8f * Pow(t, 4) : 1f - Pow(-2f * t + 2f, 4) / 2f;
            case LeanTweenType.easeInQuint: return Pow(t, 5);
            case LeanTweenType.easeOutQuint: return 1f + Pow(t - 1f, 5);
            case LeanTweenType.easeInOutQuint: return t < 0.5f ? 16f * Pow(t, 5) : 1f - Pow(-2f * t + 2f, 5) / 2f;
            case LeanTweenType.easeInSine: return 1f - (float)Math.Cos(t * Math.PI / 2);
            case LeanTweenType.easeOutSine: return (float)Math.Sin(t * Math.PI / 2);
            case LeanTweenType.easeInOutSine: return -((float)Math.Cos(Math.PI * t) - 1f) / 2f;
            case LeanTweenType.easeInExpo: return t <= 0f ? 0f : (float)Math.Pow(2, 10 * t - 10);
            case LeanTweenType.easeOutExpo: return t >= 1f ? 1f : 1f - (float)Math.Pow(2, -10 * t);
            case LeanTweenType.easeInOutExpo:
                if (t <= 0f) return 0f;
                if (t >= 1f) return 1f;
                return t < 0.5f ? (float)Math.Pow(2, 20 * t - 10) / 2f : (2f - (float)Math.Pow(2, -20 * t + 10)) / 2f;
            case LeanTweenType.easeInCirc: return 1f - (float)Math.Sqrt(1 - t * t);
            case LeanTweenType.easeOutCirc: return (float)Math.Sqrt(1 - (t - 1f) * (t - 1f));
            case LeanTweenType.easeInOutCirc:
                return t < 0.5f
                    ? (1f - (float)Math.Sqrt(1 - 4f * t * t)) / 2f
                    : ((float)Math.Sqrt(1 - Pow(-2f * t + 2f, 2)) + 1f) / 2f;
            case LeanTweenType.easeInBounce: return 1f - OutBounce(1f - t);
            case LeanTweenType.easeOutBounce: return OutBounce(t);
            case LeanTweenType.easeInOutBounce: return t < 0.5f ? (1f - OutBounce(1f - 2f * t)) / 2f : (1f + OutBounce(2f * t - 1f)) / 2f;
            case LeanTweenType.easeInBack: return t * t * ((s + 1f) * t - s);
            case LeanTweenType.easeOutBack: return 1f + (s + 1f) * Pow(t - 1f, 3) + s * Pow(t - 1f, 2);
            case LeanTweenType.easeInOutBack:
                return t < 0.5f
                    ? Pow(2f * t, 2) * ((s2 + 1f) * 2f * t - s2) / 2f
                    : (Pow(2f * t - 2f, 2) * ((s2 + 1f) * (t * 2f - 2f) + s2) + 2f) / 2f;
            case LeanTweenType.easeInElastic:
                if (t <= 0f || t >= 1f) return t;
                return -(float)(Math.Pow(2, 10 * t - 10) * Math.Sin((t * 10 - 10.75) * (2 * Math.PI / 3)));
            case LeanTweenType.easeOutElastic:
                if (t <= 0f || t >= 1f) return t;
                return (float)(Math.Pow(2, -10 * t) * Math.Sin((t * 10 - 0.75) * (2 * Math.PI / 3))) + 1f;
            case LeanTweenType.easeInOutElastic:
                if (t <= 0f || t >= 1f) return t;
                return t < 0.5f
                    ? -(float)(Math.Pow(2, 20 * t - 10) * Math.Sin((20 * t - 11.125) * (2 * Math.PI / 4.5))) / 2f
                    : (float)(Math.Pow(2, -20 * t + 10) * Math.Sin((20 * t - 11.125) * (2 * Math.PI / 4.5))) / 2f + 1f;
            default: return t;
        }
    }

    private static float Pow(float x, int n)
    {
        float r = 1f;
        for (int i = 0; i < n; i++) r *= x;
        return r;
    }

    private static float OutBounce(float t)
    {
        const float n1 = 7.5625f;
        const float d1 = 2.75f;
        if (t < 1f / d1) return n1 * t * t;
        if (t < 2f / d1)
        {
            t -= 1.5f / d1;
            return n1 * t * t + 0.75f;
        }
        if (t < 2.5f / d1)
        {
            t -= 2.25f / d1;
            return n1 * t * t + 0.9375f;
        }
        t -= 2.625f / d1;
        return n1 * t * t + 0.984375f;
    }
}
