// Stand-in for DOTween's (Demigiant, DG.Tweening) ShortcutExtensions: tweens of a Transform's
// position, rotation and scale created straight from the Transform, and killing a target's tweens.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        static Tweener Create(Transform target, float duration, Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, bool snapping)
        {
            Vector3 start = Vector3.zero;
            var tweener = new Tweener(target, duration,
                () => start = getter(),
                share =>
                {
                    Vector3 value = start + (endValue - start) * share;
                    if (snapping) value = new Vector3((float)Math.Round(value.x), (float)Math.Round(value.y), (float)Math.Round(value.z));
                    setter(value);
                });
            DOTweenComponent.Add(tweener);
            return tweener;
        }

        /// <summary>Tweens one axis (0 x, 1 y) of a vector; the other axes keep their current values.</summary>
        static Tweener CreateAxis(Transform target, float duration, Func<Vector3> getter, Action<Vector3> setter, int axis, float endValue, bool snapping)
        {
            float start = 0f;
            var tweener = new Tweener(target, duration,
                () => start = axis == 0 ? getter().x : getter().y,
                share =>
                {
                    float value = start + (endValue - start) * share;
                    if (snapping) value = (float)Math.Round(value);
                    Vector3 current = getter();
                    if (axis == 0) current.x = value;
                    else current.y = value;
                    setter(current);
                });
            DOTweenComponent.Add(tweener);
            return tweener;
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return Create(target, duration, () => target.localPosition, v => target.localPosition = v, endValue, snapping);
        }

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return CreateAxis(target, duration, () => target.localPosition, v => target.localPosition = v, 0, endValue, snapping);
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return CreateAxis(target, duration, () => target.localPosition, v => target.localPosition = v, 1, endValue, snapping);
        }

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return Create(target, duration, () => target.position, v => target.position = v, endValue, snapping);
        }

        /// <summary>Fast mode: each angle turns by its difference to the end angle taken into
        /// -180..180.</summary>
        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            // mode is ignored in this stub, so every mode turns the way Fast does. In DOTween,
            // FastBeyond360 and the axis-add modes turn differently.
            Vector3 start = Vector3.zero;
            Vector3 change = Vector3.zero;
            var tweener = new Tweener(target, duration,
                () =>
                {
                    start = target.localEulerAngles;
                    change = new Vector3(Shortest(endValue.x - start.x), Shortest(endValue.y - start.y), Shortest(endValue.z - start.z));
                },
                share => target.localEulerAngles = start + change * share);
            DOTweenComponent.Add(tweener);
            return tweener;
        }

        static float Shortest(float angle)
        {
            angle %= 360f;
            if (angle > 180f) angle -= 360f;
            else if (angle < -180f) angle += 360f;
            return angle;
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return Create(target, duration, () => target.localScale, v => target.localScale = v, new Vector3(endValue, endValue, endValue), false);
        }

        public static Tweener DOScaleY(this Transform target, float endValue, float duration)
        {
            return CreateAxis(target, duration, () => target.localScale, v => target.localScale = v, 1, endValue, false);
        }

        /// <summary>Kills every tween created on target (not those inside sequences); returns how many.</summary>
        public static int DOKill(this Component target, bool complete = false)
        {
            int count = 0;
            foreach (Tween tween in DOTweenComponent.tweens.ToArray())
            {
                if (!ReferenceEquals(tween.target, target)) continue;
                tween.Kill(complete);
                count++;
            }
            return count;
        }
    }
}
