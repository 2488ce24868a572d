// Stand-in for DOTween (DG.Tweening): tweens that the engine stand-in advances every frame by
// scaled time, with ease, loops, pause and a settable position. Only what the game calls.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// Only two eases exist in this stub, unlike DOTween, which has many. OutQuad is the default in
    /// both.
    /// </summary>
    public enum Ease { OutQuad, Linear }
    public enum RotateMode { Fast, LocalAxisAdd }

    public class Tween
    {
        internal Component target;
        internal float duration;
        internal int loops = 1;
        internal Ease ease = Ease.OutQuad;
        internal bool playing = true;
        float elapsed;
        /// <summary>Applies the eased progress (0 to 1) within the given loop.</summary>
        internal Action<float, int> apply;

        public bool IsPlaying() { return playing; }
        public float Duration(bool includeLoops = true) { return includeLoops ? (loops < 0 ? float.PositiveInfinity : duration * loops) : duration; }
        internal bool Complete { get { return loops >= 0 && elapsed >= Duration(); } }

        public float fullPosition
        {
            get { return elapsed; }
            set { elapsed = Mathf.Clamp(value, 0, Duration()); Apply(); }
        }

        internal void Step(float dt)
        {
            if (!playing) return;
            fullPosition = elapsed + dt;
            if (Complete) playing = false;
        }

        void Apply()
        {
            int loop = duration > 0 ? (int)(elapsed / duration) : 0;
            float t = duration > 0 ? (elapsed - loop * duration) / duration : 1;
            if (loops >= 0 && loop >= loops) { loop = loops - 1; t = 1; }
            apply(ease == Ease.Linear ? t : 1 - (1 - t) * (1 - t), loop);
        }
    }

    public class Tweener : Tween { }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        /// <summary>-1 loops forever.</summary>
        public static T SetLoops<T>(this T t, int loops) where T : Tween { t.loops = loops; return t; }
    }

    public static class ShortcutExtensions
    {
        /// <summary>LocalAxisAdd turns by endValue about the local axes each loop, adding up.</summary>
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            Quaternion start = target.localRotation;
            Vector3 from = target.eulerAngles;
            return DOTween.Add(new Tweener
            {
                target = target, duration = duration,
                apply = (p, loop) =>
                {
                    if (mode == RotateMode.LocalAxisAdd) target.localRotation = start * Quaternion.Euler(endValue * (loop + p));
                    else target.eulerAngles = Vector3.Lerp(from, endValue, p);
                }
            });
        }
    }

    public static class DOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();

        public static T Add<T>(T tween) where T : Tween { tweens.Add(tween); return tween; }

        internal static void Step(float dt)
        {
            // Completed tweens stay listed in this stub and are dropped only once their target is
            // destroyed, unlike DOTween, which by default kills a tween when it completes.
            tweens.RemoveAll(t => !t.target);
            foreach (var t in tweens.ToArray()) t.Step(dt);
        }
    }
}
