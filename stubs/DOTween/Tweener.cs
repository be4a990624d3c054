// Stand-in for DOTween's (Demigiant, DG.Tweening) Tweener: a tween of one value, from the value it
// finds when it starts to its end value.
using System;

namespace DG.Tweening
{
    public class Tweener : Tween
    {
        /// <summary>Reads the start value; runs once, when the tween first plays.</summary>
        readonly Action startup;
        /// <summary>Sets the value at an eased share of the way (past 1 in Incremental loops).</summary>
        readonly Action<float> apply;
        bool started;

        internal Tweener(object target, float duration, Action startup, Action<float> apply)
        {
            this.target = target;
            this.duration = duration;
            this.startup = startup;
            this.apply = apply;
        }

        internal override void Goto(float time)
        {
            if (!started)
            {
                started = true;
                startup();
            }
            int loop;
            float local;
            Split(time, out loop, out local);
            float eased = Evaluate(easeType, duration > 0f ? local / duration : 1f);
            if (loopType == LoopType.Incremental) eased += loop;
            apply(eased);
        }

        internal bool hasStarted { get { return started; } }

        internal override bool HasDestroyedTarget()
        {
            return IsDestroyed(target);
        }
    }
}
