// Stand-in for DOTween's (Demigiant, DG.Tweening) TweenSettingsExtensions: ease, loops and completion
// callback of a tween, and the building of sequences.
namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            if (t != null && t.active) t.easeType = ease;
            return t;
        }

        /// <summary>loops -1 loops forever; 0 counts as 1. A tween already in a sequence keeps its
        /// loops.</summary>
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            if (t == null || !t.active || t.isSequenced) return t;
            t.loops = loops < -1 ? -1 : loops == 0 ? 1 : loops;
            t.loopType = loopType;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null && t.active) t.onComplete = action;
            return t;
        }

        /// <summary>Places t at the sequence's end; t then plays only as part of the sequence.</summary>
        public static Sequence Append(this Sequence s, Tween t)
        {
            return Insert(s, s.duration, t);
        }

        /// <summary>Places t at atPosition seconds into the sequence; t then plays only as part of it.</summary>
        public static Sequence Insert(this Sequence s, float atPosition, Tween t)
        {
            if (s == null || !s.active || t == null || !t.active || t.isSequenced) return s;
            t.isSequenced = true;
            DOTweenComponent.Remove(t);
            s.Add(atPosition, t, null);
            return s;
        }

        public static Sequence AppendCallback(this Sequence s, TweenCallback callback)
        {
            if (s == null || !s.active || callback == null) return s;
            s.Add(s.duration, null, callback);
            return s;
        }
    }
}
