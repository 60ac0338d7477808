// Stand-in for NGUI's UITweener (NGUI plug-in): the base of the tweens. Each Update moves its factor towards its
// end by Time.deltaTime / duration (after the delay) and samples the value; at the end it samples the end value,
// disables itself and runs onFinished. A tween enabled again after it finished starts over.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public enum Style
    {
        Once,
        Loop,
        PingPong
    }

    /// <summary>The tween whose onFinished list is running, null otherwise.</summary>
    private static UITweener current;

    public Style style = Style.Once;
    public float delay = 0f;
    public float duration = 1f;

    public List<EventDelegate> onFinished = new List<EventDelegate>();

    private float mFactor;
    private float mDirection = 1f;
    private bool mStarted;
    private bool mFinished;
    private float mDelayLeft;

    protected virtual void OnEnable()
    {
        if (mFinished && style == Style.Once)
        {
            mFinished = false;
            mFactor = mDirection > 0f ? 0f : 1f;
        }
        mStarted = false;
    }

    protected virtual void Start()
    {
        Update();
    }

    protected virtual void Update()
    {
        float delta = Time.deltaTime;
        if (!mStarted)
        {
            mStarted = true;
            mDelayLeft = delay;
            delta = 0f;
        }
        if (mDelayLeft > 0f)
        {
            mDelayLeft -= delta;
            if (mDelayLeft > 0f) return;
            delta = -mDelayLeft;
            mDelayLeft = 0f;
        }

        mFactor += duration > 0f ? mDirection * delta / duration : mDirection;

        if (style == Style.Loop)
        {
            if (mFactor > 1f) mFactor -= Mathf.Floor(mFactor);
            else if (mFactor < 0f) mFactor += Mathf.Ceil(-mFactor);
        }
        else if (style == Style.PingPong)
        {
            if (mFactor > 1f)
            {
                mFactor = 1f - (mFactor - 1f);
                mDirection = -mDirection;
            }
            else if (mFactor < 0f)
            {
                mFactor = -mFactor;
                mDirection = -mDirection;
            }
        }

        if (style == Style.Once && (duration <= 0f || mFactor > 1f || mFactor < 0f))
        {
            mFactor = Mathf.Clamp01(mFactor);
            Sample(mFactor, true);
            mFinished = true;
            enabled = false;
            if (current == null)
            {
                current = this;
                try
                {
                    EventDelegate.Execute(onFinished);
                }
                finally
                {
                    current = null;
                }
            }
        }
        else
        {
            Sample(mFactor, false);
        }
    }

    /// <summary>Sets the value for this factor (0..1) at once.</summary>
    public void Sample(float factor, bool isFinished)
    {
        OnUpdate(Mathf.Clamp01(factor), isFinished);
    }

    public void PlayForward()
    {
        Play(true);
    }

    /// <summary>Runs the tween towards `to` (forward) or back towards `from`, from where it is now.</summary>
    private void Play(bool forward)
    {
        mDirection = forward ? 1f : -1f;
        mFinished = false;
        enabled = true;
        Update();
    }

    /// <summary>Goes back to the start of the current direction, without sampling the value.</summary>
    public void ResetToBeginning()
    {
        mStarted = false;
        mFinished = false;
        mFactor = mDirection > 0f ? 0f : 1f;
    }

    protected abstract void OnUpdate(float factor, bool isFinished);
}
