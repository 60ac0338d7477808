// Stand-in for NGUI's EventDelegate (NGUI plug-in): a callback, or a method named on a MonoBehaviour and called
// by reflection, kept in the lists (onClick, onFinished, onChange ...) that Execute runs in order.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[Serializable]
public class EventDelegate
{
    public delegate void Callback();

    [SerializeField]
    private MonoBehaviour mTarget;
    [SerializeField]
    private string mMethodName;
    private Callback mCallback;

    public EventDelegate()
    {
    }

    public EventDelegate(Callback call)
    {
        mCallback = call;
    }

    /// <summary>A callback on a destroyed component, or a method name without a live target, is not valid.</summary>
    private bool isValid
    {
        get
        {
            if (mCallback != null)
            {
                var owner = mCallback.Target as UnityEngine.Object;
                return ReferenceEquals(owner, null) || owner != null;
            }
            return mTarget != null && !string.IsNullOrEmpty(mMethodName);
        }
    }

    /// <summary>Runs the callback, or the named method (without parameters) on the target; false when there is nothing valid to run.</summary>
    public bool Execute()
    {
        if (!isValid) return false;
        if (mCallback != null)
        {
            mCallback();
            return true;
        }
        MethodInfo method = FindMethod(mTarget.GetType(), mMethodName);
        if (method == null)
        {
            Debug.LogError("Could not find method '" + mMethodName + "' on " + mTarget.GetType());
            return false;
        }
        try
        {
            method.Invoke(mTarget, null);
        }
        catch (TargetInvocationException e)
        {
            System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException ?? e).Throw();
        }
        return true;
    }

    private static MethodInfo FindMethod(Type type, string name)
    {
        for (Type t = type; t != null; t = t.BaseType)
        {
            foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (m.Name == name && m.GetParameters().Length == 0) return m;
            }
        }
        return null;
    }

    /// <summary>Two delegates are equal when they call the same method on the same target, which is how Remove (and
    /// List.Remove) finds a delegate made anew from the same method.</summary>
    public override bool Equals(object obj)
    {
        if (obj == null) return false;
        if (ReferenceEquals(this, obj)) return true;
        var callback = obj as Callback;
        if (callback != null) return mCallback != null && mCallback.Equals(callback);
        var other = obj as EventDelegate;
        if (other == null) return false;
        if (mCallback != null || other.mCallback != null)
        {
            return mCallback != null && other.mCallback != null && mCallback.Equals(other.mCallback);
        }
        return ReferenceEquals(mTarget, other.mTarget) && mMethodName == other.mMethodName;
    }

    public override int GetHashCode()
    {
        if (mCallback != null) return mCallback.GetHashCode();
        return (ReferenceEquals(mTarget, null) ? 0 : mTarget.GetHashCode()) ^ (mMethodName == null ? 0 : mMethodName.GetHashCode());
    }

    public override string ToString()
    {
        if (mCallback != null) return mCallback.Method.DeclaringType + "/" + mCallback.Method.Name;
        return ReferenceEquals(mTarget, null) ? (mMethodName ?? "[delegate]") : mTarget.GetType() + "/" + mMethodName;
    }

    /// <summary>Runs every delegate of the list in order; a delegate may add to or remove from the list while it runs.</summary>
    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        foreach (EventDelegate del in list.ToArray())
        {
            if (del != null) del.Execute();
        }
    }

    /// <summary>Adds the callback unless the list already calls it; returns the delegate in the list.</summary>
    public static EventDelegate Add(List<EventDelegate> list, Callback callback)
    {
        if (list == null) return null;
        foreach (EventDelegate existing in list)
        {
            if (existing != null && existing.Equals(callback)) return existing;
        }
        var del = new EventDelegate(callback);
        list.Add(del);
        return del;
    }
}
