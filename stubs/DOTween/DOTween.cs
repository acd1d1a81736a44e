// Stand-in for DOTween's core (DOTween, Tween, Tweener, TweenCallback, OnComplete): tweens advanced by the engine's frame loop.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum LogBehaviour
    {
        Verbose
    }

    // A running tween: its target, how long it runs, how far it has got, and what to call at the end.
    public abstract class Tween
    {
        internal Component target;
        internal float duration;
        internal float elapsed;
        internal bool killed;
        internal TweenCallback onComplete;

        // Sets the tweened value at the given fraction (0 = start value, 1 = end value).
        internal abstract void Apply(float fraction);
    }

    public sealed class Tweener : Tween
    {
        readonly Action<float> apply;

        internal Tweener(Component target, float duration, Action<float> apply)
        {
            this.target = target;
            this.duration = duration;
            this.apply = apply;
        }

        internal override void Apply(float fraction)
        {
            if (apply != null)
                apply(fraction);
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }
    }

    // What DOTween.Init returns. The game sets pool sizes, which a plain list of tweens does not need.
    public sealed class DOTweenSettings
    {
        public DOTweenSettings SetCapacity(int tweenersCapacity, int sequencesCapacity)
        {
            // Capacities are ignored here. In DOTween they presize the tween pools.
            return this;
        }
    }

    public static class DOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();
        static readonly DOTweenSettings settings = new DOTweenSettings();

        // The stand-in neither recycles tweens nor logs, so the options change nothing.
        public static DOTweenSettings Init(bool recyclingVariables, bool useSafeMode, LogBehaviour logBehaviour)
        {
            return settings;
        }

        // Drops every tween without completing it.
        public static void Clear(bool destroy = false)
        {
            foreach (Tween t in tweens)
                t.killed = true;
            tweens.Clear();
        }

        // Host member: the engine calls it once a frame, after the Updates and before coroutines resume. The game never asks for
        // unscaled tweens (no SetUpdate), so every tween runs on deltaTime.
        public static void Update(float deltaTime)
        {
            // Tweens started by a callback during this update are advanced from the next one.
            foreach (Tween t in tweens.ToArray())
            {
                if (t.killed)
                    continue;
                if (t.target is not null && t.target == null)
                {
                    Kill(t);
                    continue;
                }
                t.elapsed += deltaTime;
                // A little slack so that float sums of frame times end on the frame they reach the duration.
                if (t.elapsed >= t.duration - 0.0001f)
                    Complete(t);
                else
                    t.Apply(t.elapsed / t.duration);
            }
        }

        internal static Tweener Add(Component target, float duration, Action<float> apply)
        {
            Tweener t = new Tweener(target, duration, apply);
            tweens.Add(t);
            return t;
        }

        // Kills the tweens of a target; with complete, each first jumps to its end value and calls OnComplete.
        internal static void Kill(Component target, bool complete)
        {
            foreach (Tween t in tweens.ToArray())
            {
                if (t.killed || !ReferenceEquals(t.target, target))
                    continue;
                if (complete)
                    Complete(t);
                else
                    Kill(t);
            }
        }

        static void Kill(Tween t)
        {
            t.killed = true;
            tweens.Remove(t);
        }

        static void Complete(Tween t)
        {
            Kill(t);
            t.Apply(1f);
            if (t.onComplete != null)
                t.onComplete();
        }
    }
}
