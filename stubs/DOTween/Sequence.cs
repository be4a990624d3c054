// Stand-in for DOTween's (Demigiant, DG.Tweening) Sequence: tweens and callbacks placed on one
// timeline, played together with the sequence's own loops.
using System.Collections.Generic;

namespace DG.Tweening
{
    public sealed class Sequence : Tween
    {
        class Item
        {
            public float start;
            public Tween tween;
            public TweenCallback callback;
        }

        readonly List<Item> items = new List<Item>();
        int mLoop;
        /// <summary>Time reached within the current loop; -1 before a loop's start.</summary>
        float mLocal = -1f;

        internal Sequence()
        {
            easeType = Ease.Linear;
        }

        internal void Add(float start, Tween tween, TweenCallback callback)
        {
            var item = new Item { start = start, tween = tween, callback = callback };
            int index = items.Count;
            while (index > 0 && items[index - 1].start > start) index--;
            items.Insert(index, item);
            float end = start + (tween != null ? tween.fullDuration : 0f);
            if (end > duration) duration = end;
        }

        internal override void Goto(float time)
        {
            int loop;
            float local;
            Split(time, out loop, out local);
            if (duration > 0f) local = Evaluate(easeType, local / duration) * duration;
            else mLocal = -1f;

            while (mLoop < loop && active)
            {
                bool backward = loopType == LoopType.Yoyo && mLoop % 2 == 1;
                RunTo(backward ? 0f : duration);
                mLoop++;
                if (loopType != LoopType.Yoyo)
                {
                    Rewind();
                    mLocal = -1f;
                }
            }
            if (active) RunTo(local);
        }

        /// <summary>Moves the sequence's time from where it is to local, firing the callbacks passed on
        /// the way and setting each tween whose span it crosses.</summary>
        void RunTo(float to)
        {
            float from = mLocal;
            mLocal = to;
            if (to > from)
            {
                for (int i = 0; i < items.Count && active; i++)
                {
                    Item item = items[i];
                    if (item.callback != null)
                    {
                        if (item.start > from && item.start <= to) item.callback();
                    }
                    else if (item.start <= to && item.start + item.tween.fullDuration > from)
                        item.tween.Goto(Clamp(to - item.start, item.tween.fullDuration));
                }
            }
            else if (to < from)
            {
                for (int i = items.Count - 1; i >= 0 && active; i--)
                {
                    Item item = items[i];
                    if (item.callback != null)
                    {
                        if (item.start >= to && item.start < from) item.callback();
                    }
                    else if (item.start < from && item.start + item.tween.fullDuration >= to)
                        item.tween.Goto(Clamp(to - item.start, item.tween.fullDuration));
                }
            }
        }

        /// <summary>Sets the tweens that have played back to their start, last one first.</summary>
        void Rewind()
        {
            for (int i = items.Count - 1; i >= 0; i--)
            {
                Tweener tweener = items[i].tween as Tweener;
                if (tweener != null && tweener.hasStarted) tweener.Goto(0f);
            }
        }

        static float Clamp(float value, float max)
        {
            return value < 0f ? 0f : value > max ? max : value;
        }

        internal override bool HasDestroyedTarget()
        {
            if (IsDestroyed(target)) return true;
            foreach (Item item in items)
                if (item.tween != null && item.tween.HasDestroyedTarget()) return true;
            return false;
        }
    }
}
