// Stand-in for the HOTween tweening library (Holoville.HOTween): linear tweens of a property by
// reflection, and sequences that may loop, driven by the engine's frames.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween
{
    public enum LoopType
    {
        Restart,
        Yoyo
    }

    public class TweenParms
    {
        internal string property;
        internal object end;
        internal bool relative;

        public TweenParms Prop(string propertyName, object endValue, bool isRelative)
        {
            property = propertyName;
            end = endValue;
            relative = isRelative;
            return this;
        }

        public TweenParms Prop(string propertyName, object endValue) { return Prop(propertyName, endValue, false); }
    }

    public class SequenceParms
    {
        internal int loops = 1;
        internal LoopType loopType;

        public SequenceParms Loops(int count, LoopType type)
        {
            loops = count;
            loopType = type;
            return this;
        }
    }

    public class Tweener
    {
        readonly object target;
        readonly PropertyInfo property;
        readonly TweenParms parms;
        object from, to;
        internal readonly float duration;
        internal float elapsed;

        internal Tweener(object target, float duration, TweenParms parms)
        {
            this.target = target;
            this.duration = duration;
            this.parms = parms;
            property = target.GetType().GetProperty(parms.property) ?? throw new ArgumentException("No property " + parms.property);
        }

        // Sets the property to its value at time t of this tween; the start is read on first use.
        internal void Goto(float t)
        {
            if (from == null)
            {
                from = property.GetValue(target);
                to = parms.relative && from is Vector3 v ? v + (Vector3)parms.end : parms.end;
            }
            // Progress is linear, with no ease, where the library applies an ease type.
            float k = duration <= 0f ? 1f : Math.Min(Math.Max(t / duration, 0f), 1f);
            // Only Color and Vector3 properties work here, and a relative end is only added for
            // Vector3; other types fail the cast, while the library tweens more kinds.
            property.SetValue(target, from is Color c ? Color.Lerp(c, (Color)to, k) : (object)Vector3.Lerp((Vector3)from, (Vector3)to, k));
        }
    }

    public class Sequence
    {
        readonly SequenceParms parms;
        readonly List<KeyValuePair<float, Tweener>> items = new List<KeyValuePair<float, Tweener>>();
        float elapsed;

        public Sequence(SequenceParms parms) { this.parms = parms; }

        public float duration { get; private set; }

        public float Append(Tweener tween) { return Insert(duration, tween); }

        public float Insert(float time, Tweener tween)
        {
            HOTween.running.Remove(tween);
            items.Add(new KeyValuePair<float, Tweener>(time, tween));
            duration = Math.Max(duration, time + tween.duration);
            return duration;
        }

        public void Play()
        {
            if (!HOTween.playing.Contains(this))
                HOTween.playing.Add(this);
        }

        // Moves the sequence on; a yoyo loop plays every second pass backwards.
        internal bool Advance(float dt)
        {
            elapsed += dt;
            int pass = duration <= 0f ? 0 : (int)(elapsed / duration);
            bool done = parms.loops >= 0 && pass >= Math.Max(parms.loops, 1);
            float t = done ? duration : elapsed - pass * duration;
            if (!done && parms.loopType == LoopType.Yoyo && pass % 2 == 1)
                t = duration - t;
            foreach (KeyValuePair<float, Tweener> item in items)
                item.Value.Goto(t - item.Key);
            return !done;
        }
    }

    public static class HOTween
    {
        internal static readonly List<Tweener> running = new List<Tweener>();
        internal static readonly List<Sequence> playing = new List<Sequence>();

        sealed class Driver : MonoBehaviour
        {
            void Update()
            {
                foreach (Tweener tween in running.ToArray())
                {
                    tween.elapsed += Time.deltaTime;
                    tween.Goto(tween.elapsed);
                    if (tween.elapsed >= tween.duration)
                        running.Remove(tween);
                }
                playing.RemoveAll(s => !s.Advance(Time.deltaTime));
            }
        }

        /// <summary>
        /// All three arguments are ignored, where the library uses them; if a driver named HOTween
        /// already exists, the call does nothing.
        /// </summary>
        public static void Init(bool permanentInstance, bool renameInstanceToCountTweens, bool allowOverwriteManager)
        {
            if (GameObject.Find("HOTween") != null)
                return;
            running.Clear();
            playing.Clear();
            GameObject driver = new GameObject("HOTween");
            UnityEngine.Object.DontDestroyOnLoad(driver);
            driver.AddComponent<Driver>();
        }

        /// <summary>A tween that plays at once, unless a sequence takes it.</summary>
        public static Tweener To(object target, float duration, TweenParms parms)
        {
            Tweener tween = new Tweener(target, duration, parms);
            running.Add(tween);
            return tween;
        }
    }
}
