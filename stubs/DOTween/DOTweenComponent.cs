// Stand-in for DOTween's (Demigiant) hidden DOTweenComponent: the object DOTween creates on first use
// (kept across scene loads) whose Update advances every playing tween by the loop's Time.deltaTime.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    internal class DOTweenComponent : MonoBehaviour
    {
        static DOTweenComponent instance;
        internal static readonly List<Tween> tweens = new List<Tween>();

        internal static void Init()
        {
            if (instance != null) return;
            // A new component means the engine started afresh; tweens of the old one are gone.
            tweens.Clear();
            var go = new GameObject("[DOTween]");
            instance = go.AddComponent<DOTweenComponent>();
            Object.DontDestroyOnLoad(go);
        }

        internal static void Add(Tween tween)
        {
            Init();
            tweens.Add(tween);
        }

        internal static void Remove(Tween tween)
        {
            tweens.Remove(tween);
        }

        /// <summary>Plays each live tween on by one frame; a tween whose target was destroyed is
        /// killed, a finished one calls its OnComplete and is killed.</summary>
        void Update()
        {
            float deltaTime = Time.deltaTime;
            foreach (Tween tween in tweens.ToArray())
            {
                if (!tween.active || !tween.isPlaying) continue;
                if (tween.HasDestroyedTarget())
                {
                    tween.Kill(false);
                    continue;
                }
                tween.position += deltaTime;
                tween.Goto(tween.position);
                if (!tween.active || !tween.isComplete) continue;
                if (tween.onComplete != null) tween.onComplete();
                tween.Kill(false);
            }
        }
    }
}
