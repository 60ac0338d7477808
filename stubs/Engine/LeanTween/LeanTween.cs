// Stand-in for the LeanTween plug-in: tweens of position, scale and values, and delayed calls, run on the
// frame loop by a hidden driver object made on first use and advanced by Time.deltaTime.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps every tween in one static list that a hidden driver object, made by Add on first use,
/// advances each frame by Time.deltaTime. Cancelling marks a tween removed and drops it, a tween
/// that throws is dropped and logged, and destroying the driver marks and clears them all.
/// </summary>
public static class LeanTween
{
    private static LeanTweenDriver _driver;

    internal static readonly List<LTDescr> Tweens = new List<LTDescr>();

    public static LTDescr move(GameObject gameObject, Vector3 to, float time)
    {
        return Add(new LTDescr(LTDescr.Kind.Move, gameObject, time) { _to = to });
    }

    public static LTDescr moveLocal(GameObject gameObject, Vector3 to, float time)
    {
        return Add(new LTDescr(LTDescr.Kind.MoveLocal, gameObject, time) { _to = to });
    }

    public static LTDescr moveLocalX(GameObject gameObject, float to, float time)
    {
        return Add(new LTDescr(LTDescr.Kind.MoveLocalX, gameObject, time) { _to = new Vector3(to, 0f, 0f) });
    }

    public static LTDescr scale(GameObject gameObject, Vector3 to, float time)
    {
        return Add(new LTDescr(LTDescr.Kind.Scale, gameObject, time) { _to = to });
    }

    public static LTDescr value(GameObject gameObject, float from, float to, float time)
    {
        return Add(new LTDescr(LTDescr.Kind.Value, gameObject, time) { _from = new Vector3(from, 0f, 0f), _to = new Vector3(to, 0f, 0f), _hasFrom = true });
    }

    public static LTDescr value(GameObject gameObject, Action<float> callOnUpdate, float from, float to, float time)
    {
        var tween = new LTDescr(LTDescr.Kind.Value, gameObject, time) { _from = new Vector3(from, 0f, 0f), _to = new Vector3(to, 0f, 0f), _hasFrom = true };
        tween._onUpdateFloat = callOnUpdate;
        return Add(tween);
    }

    public static LTDescr value(GameObject gameObject, Action<Vector3> callOnUpdate, Vector3 from, Vector3 to, float time)
    {
        var tween = new LTDescr(LTDescr.Kind.ValueVector3, gameObject, time) { _from = from, _to = to, _hasFrom = true };
        tween._onUpdateVector3 = callOnUpdate;
        return Add(tween);
    }

    public static LTDescr delayedCall(float delayTime, Action callback)
    {
        var tween = new LTDescr(LTDescr.Kind.DelayedCall, null, delayTime);
        tween.onComplete = callback;
        return Add(tween);
    }

    public static LTDescr delayedCall(float delayTime, Action<object> callback)
    {
        var tween = new LTDescr(LTDescr.Kind.DelayedCall, null, delayTime);
        tween.onCompleteObject = callback;
        return Add(tween);
    }

    /// <summary>Stops every tween on the object, without calling their completion.</summary>
    public static void cancel(GameObject gameObject)
    {
        if (ReferenceEquals(gameObject, null)) return;
        foreach (var tween in Tweens.ToArray())
        {
            if (ReferenceEquals(tween._target, gameObject)) Remove(tween);
        }
    }

    /// <summary>Stops the object's tween with that id, without calling its completion.</summary>
    public static void cancel(GameObject gameObject, int uniqueId)
    {
        foreach (var tween in Tweens.ToArray())
        {
            if (ReferenceEquals(tween._target, gameObject) && tween.id == uniqueId) Remove(tween);
        }
    }

    private static LTDescr Add(LTDescr tween)
    {
        if (_driver == null)
        {
            Tweens.Clear();
            var go = new GameObject("~LeanTween");
            go.hideFlags = HideFlags.HideAndDontSave;
            UnityEngine.Object.DontDestroyOnLoad(go);
            _driver = go.AddComponent<LeanTweenDriver>();
        }
        Tweens.Add(tween);
        return tween;
    }

    internal static void Remove(LTDescr tween)
    {
        tween._removed = true;
        Tweens.Remove(tween);
    }

    internal static void Update(float dt)
    {
        foreach (var tween in Tweens.ToArray())
        {
            // Update walks a snapshot of the list, so a tween cancelled by an earlier callback in
            // the same pass is still in it and must be skipped here.
            if (tween._removed) continue;
            try
            {
                tween.Advance(dt);
            }
            catch (Exception e)
            {
                Remove(tween);
                Debug.LogException(e);
            }
        }
    }

    internal static void DriverDestroyed(LeanTweenDriver driver)
    {
        if (!ReferenceEquals(driver, _driver)) return;
        _driver = null;
        foreach (var tween in Tweens) tween._removed = true;
        Tweens.Clear();
    }
}

/// <summary>The hidden object that advances the tweens once a frame.</summary>
internal class LeanTweenDriver : MonoBehaviour
{
    private void Update()
    {
        LeanTween.Update(Time.deltaTime);
    }

    private void OnDestroy()
    {
        LeanTween.DriverDestroyed(this);
    }
}
