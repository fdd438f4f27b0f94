// Stand-in for the Unity engine's player loop: the host's part, which the example and the tests play.
// It runs frames (Start, Update, coroutines, frame-end destroys and scene loads), delivers trigger
// contacts, holds keys down and registers prefabs. Its state is global: one scene at a time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

namespace StandIn
{
    public static class Host
    {
        public const float FrameTime = 0.02f;

        internal static readonly List<GameObject> objects = new List<GameObject>();

        internal static readonly List<Object> doomed = new List<Object>();

        static readonly List<Routine> routines = new List<Routine>();

        static readonly HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

        static double time;

        static long frame;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double resumeAt;
            public long resumeFrame;
        }

        /// <summary>
        /// Makes prefab a prefab that Resources.Load finds by its name. It leaves the scene, and
        /// what is built into it afterwards doesn't run.
        /// </summary>
        public static void RegisterPrefab(GameObject prefab)
        {
            prefab.asset = true;
            Resources.prefabs[prefab.name] = prefab;
        }

        /// <summary>
        /// The device's tilt, read by Input.acceleration.
        /// </summary>
        public static void Tilt(Vector3 acceleration)
        {
            Input.acceleration = acceleration;
        }

        /// <summary>
        /// Holds key down for the next frame.
        /// </summary>
        public static void PressKey(KeyCode key)
        {
            Input.keysDown.Add(key);
        }

        /// <summary>
        /// A contact between two colliders begins: both objects get OnTriggerEnter, while both
        /// colliders are enabled and their objects active.
        /// </summary>
        public static void Touch(Collider a, Collider b)
        {
            if (Live(a) && Live(b))
            {
                contacts.Add((a, b));
                a.gameObject.SendMessage("OnTriggerEnter", b);
                b.gameObject.SendMessage("OnTriggerEnter", a);
            }
        }

        /// <summary>
        /// The contact ends: both objects get OnTriggerExit.
        /// </summary>
        public static void Untouch(Collider a, Collider b)
        {
            if (contacts.Remove((a, b)) && Live(a) && Live(b))
            {
                a.gameObject.SendMessage("OnTriggerExit", b);
                b.gameObject.SendMessage("OnTriggerExit", a);
            }
        }

        static bool Live(Collider c) => c && c.enabled && c.gameObject.activeInHierarchy;

        /// <summary>
        /// Runs frames for that many seconds.
        /// </summary>
        public static void Advance(float seconds)
        {
            for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--)
            {
                Frame();
            }
        }

        public static void Frame()
        {
            LoadPendingLevel();
            frame++;
            Time.deltaTime = FrameTime * Time.timeScale;
            time += Time.deltaTime;
            List<MonoBehaviour> scripts = objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour b in scripts.Where(b => b.live && !b.started))
            {
                b.started = true;
                b.Call("Start");
            }
            foreach (MonoBehaviour b in scripts.Where(b => b.live && b.started))
            {
                b.Call("Update");
            }
            foreach (Routine r in routines.ToList())
            {
                routines.Remove(r);
                if (r.owner && r.owner.gameObject.activeInHierarchy)
                {
                    if (frame >= r.resumeFrame && time >= r.resumeAt - 1e-6)
                    {
                        Resume(r);
                    }
                    else
                    {
                        routines.Add(r);
                    }
                }
            }
            foreach (Object o in doomed.ToList())
            {
                Kill(o);
            }
            doomed.Clear();
            LoadPendingLevel();
            Input.keysDown.Clear();
        }

        // A level asked for during the frame loads at its end; one asked for between frames, before the next.
        static void LoadPendingLevel()
        {
            if (Application.pendingLevel != null)
            {
                objects.Where(g => g.InScene).ToList().ForEach(Kill);
                Application.loadedLevelName = Application.pendingLevel;
                Application.pendingLevel = null;
                routines.Clear();
                contacts.Clear();
            }
        }

        internal static void Step(MonoBehaviour owner, IEnumerator body)
        {
            Resume(new Routine { owner = owner, body = body });
        }

        // Runs the coroutine to its next yield; a WaitForSeconds waits game time, anything else a frame.
        static void Resume(Routine r)
        {
            if (r.body.MoveNext())
            {
                r.resumeAt = time + (r.body.Current is WaitForSeconds w ? w.seconds : 0f);
                r.resumeFrame = frame + 1;
                routines.Add(r);
            }
        }

        static void Kill(Object o)
        {
            if (o is GameObject g)
            {
                foreach (GameObject child in g.Tree().ToList())
                {
                    child.destroyed = true;
                    objects.Remove(child);
                }
                g.transform.Attach(null);
            }
            else if (o is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
        }
    }
}
