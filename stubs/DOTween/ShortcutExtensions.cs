// Stand-in for DOTween's shortcut extensions (DOScale, DOMove, DORotate, DOFade, DOFillAmount, DOKill).
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = target.localScale;
            return DOTween.Add(target, duration, f => target.localScale = Lerp(from, endValue, f));
        }

        // The game passes snapping only as false.
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            Vector3 from = target.position;
            return DOTween.Add(target, duration, f => target.position = Lerp(from, endValue, f));
        }

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration)
        {
            // Euler angles are interpolated per component, so 350 to 10 turns the long way through
            // 180; DOTween's default mode takes the shortest way.
            Vector3 from = target.eulerAngles;
            return DOTween.Add(target, duration, f => target.eulerAngles = Lerp(from, endValue, f));
        }

        public static Tweener DOFade(this Graphic target, float endValue, float duration)
        {
            float from = target.color.a;
            return DOTween.Add(target, duration, f =>
            {
                Color c = target.color;
                c.a = from + (endValue - from) * f;
                target.color = c;
            });
        }

        public static Tweener DOFillAmount(this Image target, float endValue, float duration)
        {
            float from = target.fillAmount;
            return DOTween.Add(target, duration, f => target.fillAmount = from + (endValue - from) * f);
        }

        public static void DOKill(this Component target, bool complete = false)
        {
            DOTween.Kill(target, complete);
        }

        static Vector3 Lerp(Vector3 a, Vector3 b, float f)
        {
            return new Vector3(a.x + (b.x - a.x) * f, a.y + (b.y - a.y) * f, a.z + (b.z - a.z) * f);
        }
    }
}
