// Stand-in for DOTween's (Demigiant, DG.Tweening) static DOTween class: creates sequences and generic
// tweens and sizes the tween list.
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        public static Sequence Sequence()
        {
            var sequence = new Sequence();
            DOTweenComponent.Add(sequence);
            return sequence;
        }

        public static void SetTweensCapacity(int tweenersCapacity, int sequencesCapacity)
        {
            DOTweenComponent.Init();
            int capacity = tweenersCapacity + sequencesCapacity;
            if (DOTweenComponent.tweens.Capacity < capacity) DOTweenComponent.tweens.Capacity = capacity;
        }

        /// <summary>Tweens only the alpha of a colour reached through getter and setter; the other
        /// channels keep the values they had when the tween started.</summary>
        public static Tweener ToAlpha(DOGetter<Color> getter, DOSetter<Color> setter, float endValue, float duration)
        {
            Color start = default(Color);
            var tweener = new Tweener(null, duration,
                () => start = getter(),
                share =>
                {
                    Color color = start;
                    color.a = start.a + (endValue - start.a) * share;
                    setter(color);
                });
            DOTweenComponent.Add(tweener);
            return tweener;
        }
    }
}
