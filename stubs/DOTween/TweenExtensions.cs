// Stand-in for DOTween's (Demigiant, DG.Tweening) TweenExtensions: controlling a created tween.
namespace DG.Tweening
{
    public static class TweenExtensions
    {
        /// <summary>Stops the tween for good; with complete it first jumps to its end and calls
        /// OnComplete.</summary>
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t != null) t.Kill(complete);
        }

        public static T Pause<T>(this T t) where T : Tween
        {
            if (t != null && t.active) t.isPlaying = false;
            return t;
        }
    }
}
