// Stand-in for the DOTween tween library (DG.Tweening): value tweens driven by the host's frame clock
// (UnityEngine.EngineLoop.Tick), with loops, pause/play, kill and the callbacks the game hangs on them.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T newValue);
}

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public abstract class Tween
    {
        internal float duration, elapsed;
        internal int loops = 1, completedLoops;
        internal bool killed, paused;
        internal TweenCallback onUpdate, onStepComplete, onComplete, onKill;

        internal abstract void Apply(float fraction);

        /// <summary>One frame: fires OnUpdate, OnStepComplete at the end of each loop, OnComplete after the last.</summary>
        internal void Advance(float dt)
        {
            if (killed || paused) return;
            elapsed += dt;
            while (elapsed >= duration)
            {
                Apply(1f);
                onUpdate?.Invoke();
                if (killed) return;
                completedLoops++;
                onStepComplete?.Invoke();
                if (killed) return;
                if (loops >= 0 && completedLoops >= loops)
                {
                    onComplete?.Invoke();
                    Kill();
                    return;
                }
                elapsed = duration > 0 ? elapsed - duration : 0f;
                if (duration <= 0) return;
            }
            Apply(elapsed / duration);
            onUpdate?.Invoke();
        }

        /// <summary>Ends the tween (at its end value and with OnComplete when complete is set); OnKill fires.</summary>
        public void Kill(bool complete = false)
        {
            if (killed) return;
            if (complete)
            {
                Apply(1f);
                onComplete?.Invoke();
            }
            killed = true;
            DOTween.active.Remove(this);
            onKill?.Invoke();
        }

        public bool IsActive() => !killed;

        public bool IsPlaying() => !killed && !paused;

        public float ElapsedPercentage(bool includeLoops = true)
        {
            if (duration <= 0) return 1f;
            if (includeLoops && loops > 0) return Mathf.Clamp01((completedLoops * duration + elapsed) / (loops * duration));
            return Mathf.Clamp01(elapsed / duration);
        }
    }

    public abstract class Tweener : Tween
    {
    }

    internal sealed class ValueTweener<T> : Tweener
    {
        private readonly DOSetter<T> setter;
        private readonly T from, to;
        private readonly Func<T, T, float, T> lerp;

        public ValueTweener(T from, T to, DOSetter<T> setter, Func<T, T, float, T> lerp)
        {
            this.from = from;
            this.to = to;
            this.setter = setter;
            this.lerp = lerp;
        }

        internal override void Apply(float fraction) => setter(lerp(from, to, fraction));
    }

    public static class DOTween
    {
        internal static readonly List<Tween> active = new List<Tween>();

        /// <summary>A tween from the getter's value now to endValue over duration seconds of frame time.</summary>
        public static Tweener To<T>(DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration)
        {
            var t = new ValueTweener<T>(getter(), endValue, setter, Lerp<T>()) { duration = duration };
            active.Add(t);
            return t;
        }

        private static Func<T, T, float, T> Lerp<T>()
        {
            object lerp = typeof(T) == typeof(int) ? new Func<int, int, float, int>((a, b, t) => (int)Math.Round(a + (b - a) * t))
                : typeof(T) == typeof(float) ? new Func<float, float, float, float>((a, b, t) => a + (b - a) * t)
                : typeof(T) == typeof(Vector3) ? new Func<Vector3, Vector3, float, Vector3>(Vector3.Lerp)
                : new Func<T, T, float, T>((a, b, t) => t < 1f ? a : b);
            return (Func<T, T, float, T>)lerp;
        }

        /// <summary>Advances every running tween by one frame; tweens started meanwhile begin on the next frame.</summary>
        internal static void Tick(float deltaTime)
        {
            foreach (var t in active.ToArray()) t.Advance(deltaTime);
        }

        /// <summary>Ends every tween without callbacks (a fresh start of the game).</summary>
        public static void KillAll()
        {
            foreach (var t in active.ToArray()) t.killed = true;
            active.Clear();
        }
    }

    public static class TweenSettingsExtensions
    {
        /// <summary>loops: the number of runs; -1 repeats forever.</summary>
        public static T SetLoops<T>(this T t, int loops) where T : Tween
        {
            t.loops = loops;
            return t;
        }

        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onUpdate = action;
            return t;
        }

        public static T OnStepComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onStepComplete = action;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        public static T OnKill<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onKill = action;
            return t;
        }

        public static T Pause<T>(this T t) where T : Tween
        {
            t.paused = true;
            return t;
        }

        public static T Play<T>(this T t) where T : Tween
        {
            t.paused = false;
            return t;
        }
    }
}
