// Stand-in for NGUI's UITweener (Tasharen NGUI 3.x): base of the Tween* components. While enabled it
// moves its factor from 0 to 1 (or back) over the engine loop's time with its easing, samples its
// value and, when a Once tween ends, disables itself and runs onFinished.
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public enum Method
    {
        Linear,
        EaseIn,
        EaseOut,
        EaseInOut,
        BounceIn,
        BounceOut,
    }

    public enum Style
    {
        Once,
        Loop,
        PingPong,
    }

    public Method method = Method.Linear;
    public Style style = Style.Once;
    public bool ignoreTimeScale = true;
    public float delay = 0f;
    public float duration = 1f;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    bool mStarted;
    float mStartTime;
    float mDuration;
    float mAmountPerDelta = 1000f;
    float mFactor;

    /// <summary>Factor change per second, signed by the direction of play.</summary>
    float amountPerDelta
    {
        get
        {
            if (duration == 0f) return 1000f;
            if (mDuration != duration)
            {
                mDuration = duration;
                mAmountPerDelta = Math.Abs(1f / duration) * (mAmountPerDelta < 0f ? -1f : 1f);
            }
            return mAmountPerDelta;
        }
    }

    void Start() { Update(); }

    void OnDisable() { mStarted = false; }

    void Update()
    {
        float now = ignoreTimeScale ? Time.unscaledTime : Time.time;
        float delta = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;

        if (!mStarted)
        {
            delta = 0f;
            mStarted = true;
            mStartTime = now + delay;
        }
        if (now < mStartTime) return;

        mFactor += duration == 0f ? 1f : amountPerDelta * delta;

        if (style == Style.Loop)
        {
            if (mFactor > 1f) mFactor -= (float)Math.Floor(mFactor);
        }
        else if (style == Style.PingPong)
        {
            if (mFactor > 1f)
            {
                mFactor = 1f - (mFactor - (float)Math.Floor(mFactor));
                mAmountPerDelta = -mAmountPerDelta;
            }
            else if (mFactor < 0f)
            {
                mFactor = -mFactor;
                mFactor -= (float)Math.Floor(mFactor);
                mAmountPerDelta = -mAmountPerDelta;
            }
        }

        if (style == Style.Once && (duration == 0f || mFactor > 1f || mFactor < 0f))
        {
            mFactor = Mathf.Clamp(mFactor, 0f, 1f);
            Sample(mFactor, true);
            enabled = false;
            // This stub only runs onFinished; NGUI also sets the static UITweener.current during
            // the callbacks and notifies eventReceiver through callWhenFinished, and neither
            // exists here.
            EventDelegate.Execute(onFinished);
        }
        else
        {
            Sample(mFactor, false);
        }
    }

    public void SetOnFinished(EventDelegate.Callback del)
    {
        EventDelegate.Set(onFinished, del);
    }

    public void Sample(float factor, bool isFinished)
    {
        float value = Mathf.Clamp(factor, 0f, 1f);
        const float halfPi = (float)(Math.PI * 0.5);
        const float twoPi = (float)(Math.PI * 2.0);
        switch (method)
        {
            case Method.EaseIn: value = 1f - (float)Math.Sin(halfPi * (1f - value)); break;
            case Method.EaseOut: value = (float)Math.Sin(halfPi * value); break;
            case Method.EaseInOut: value = value - (float)Math.Sin(value * twoPi) / twoPi; break;
            case Method.BounceIn: value = 1f - Bounce(1f - value); break;
            case Method.BounceOut: value = Bounce(value); break;
        }
        // NGUI passes the eased value through animationCurve before OnUpdate; this stub has no
        // curve, so the easing alone decides the value.
        OnUpdate(value, isFinished);
    }

    /// <summary>A ball dropped from 1 to 0 that bounces three times, rising to 1 at the end.</summary>
    static float Bounce(float t)
    {
        if (t < 1f / 2.75f) return 7.5625f * t * t;
        if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
        if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
        t -= 2.625f / 2.75f;
        return 7.5625f * t * t + 0.984375f;
    }

    public void PlayForward() { Play(true); }

    public void PlayReverse() { Play(false); }

    public void Play(bool forward)
    {
        mAmountPerDelta = Math.Abs(amountPerDelta);
        if (!forward) mAmountPerDelta = -mAmountPerDelta;
        if (!enabled)
        {
            enabled = true;
            mStarted = false;
        }
        Update();
    }

    public void ResetToBeginning()
    {
        mStarted = false;
        mFactor = amountPerDelta < 0f ? 1f : 0f;
        Sample(mFactor, false);
    }

    protected abstract void OnUpdate(float factor, bool isFinished);

    /// <summary>Gets or adds the tween of type T on go and starts it afresh, once, with the given
    /// duration and delay.</summary>
    public static T Begin<T>(GameObject go, float duration, float delay) where T : UITweener
    {
        // This stub takes the first T on go; NGUI passes over a component whose tweenGroup is not
        // 0 and looks for another.
        T comp = go.GetComponent<T>();
        if (comp == null) comp = go.AddComponent<T>();
        comp.mStarted = false;
        comp.mFactor = 0f;
        comp.duration = duration;
        comp.mDuration = duration;
        comp.delay = delay;
        comp.mAmountPerDelta = duration > 0f ? Math.Abs(1f / duration) : 1000f;
        comp.style = Style.Once;
        comp.onFinished.Clear();
        comp.enabled = true;
        return comp;
    }
}
