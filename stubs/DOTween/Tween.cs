// Stand-in for DOTween's (Demigiant, DG.Tweening) Tween: the timeline shared by tweeners and
// sequences — duration, ease, loops, completion callback, play state.
using System;

namespace DG.Tweening
{
    public abstract class Tween
    {
        internal object target;
        internal float duration;
        internal Ease easeType = Ease.OutQuad;
        internal int loops = 1;
        internal LoopType loopType = LoopType.Restart;
        internal TweenCallback onComplete;
        internal bool isPlaying = true;
        internal bool active = true;
        internal bool isSequenced;
        /// <summary>Time played so far, over all loops.</summary>
        internal float position;

        /// <summary>Length inside a sequence: all loops, an endless tween counting once.</summary>
        internal float fullDuration { get { return duration * (loops < 0 ? 1 : loops); } }

        internal bool isComplete { get { return loops >= 0 && position >= duration * loops; } }

        /// <summary>Shows the tween as it is after that much time played.</summary>
        internal abstract void Goto(float time);

        internal abstract bool HasDestroyedTarget();

        /// <summary>Splits a time played into the loop it falls in and the time within that loop,
        /// mirrored in the backward loops of a Yoyo.</summary>
        internal void Split(float time, out int loop, out float local)
        {
            if (duration <= 0f)
            {
                loop = loops < 0 ? 0 : loops - 1;
                local = 0f;
                return;
            }
            loop = (int)Math.Floor(time / duration);
            local = time - loop * duration;
            if (loops >= 0 && loop >= loops)
            {
                loop = loops - 1;
                local = duration;
            }
            if (loopType == LoopType.Yoyo && loop % 2 == 1) local = duration - local;
        }

        internal static bool IsDestroyed(object target)
        {
            var unityObject = target as UnityEngine.Object;
            return !ReferenceEquals(unityObject, null) && unityObject == null;
        }

        internal void Kill(bool complete)
        {
            if (!active || isSequenced) return;
            if (complete && loops >= 0)
            {
                position = duration * loops;
                Goto(position);
                if (onComplete != null) onComplete();
            }
            active = false;
            DOTweenComponent.Remove(this);
        }

        /// <summary>Eased share (0..1, more for overshoot) of a share of time.</summary>
        internal static float Evaluate(Ease ease, float t)
        {
            const double halfPi = Math.PI * 0.5;
            switch (ease)
            {
                case Ease.InSine: return 1f - (float)Math.Cos(t * halfPi);
                case Ease.OutSine: return (float)Math.Sin(t * halfPi);
                case Ease.InOutSine: return (float)(1.0 - Math.Cos(t * Math.PI)) * 0.5f;
                case Ease.InQuad: return t * t;
                case Ease.OutQuad: return t * (2f - t);
                case Ease.InOutQuad: return t < 0.5f ? 2f * t * t : 1f - 2f * (1f - t) * (1f - t);
                default: return t;
            }
        }
    }
}
