// Stand-in for the Unity engine: the clock (Time), coroutine handles and yield instructions, and
// EngineHost, the calls through which a host program (or a test) plays the engine's part: it
// registers scene builders, steps frames, and delivers the collision, pause and quit messages.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class EngineHost
    {
        /// <summary>Registers the builder of a scene: it creates that scene's objects (Awake runs after it returns).</summary>
        public static void RegisterScene(string name, Action build)
        {
            Engine.scenes[name] = build;
        }

        /// <summary>One frame: FixedUpdate, Start, Update, coroutines, LateUpdate, end of frame, destroys, scene load.</summary>
        public static void Step(float deltaTime)
        {
            Engine.Step(deltaTime);
        }

        /// <summary>Steps frames of the given length until the given time has passed (the last step may be shorter).</summary>
        public static void Run(float seconds, float step = 1f / 60f)
        {
            float remaining = seconds;
            while (remaining > 1e-6f)
            {
                float dt = Math.Min(step, remaining);
                Step(dt);
                remaining -= dt;
            }
        }

        /// <summary>Destroys every scene object (OnDestroy is sent to the scripts that woke, nothing else) and resets the clock; scenes, prefabs and resources stay registered.</summary>
        public static void Reset()
        {
            Engine.Reset();
        }

        /// <summary>Runs host code as if inside a frame: destroys and a scene load it asks for happen when it returns.</summary>
        public static void Call(Action action)
        {
            Engine.InFrame(action);
        }

        /// <summary>Delivers OnCollisionEnter2D to the scripts of target, with other as the thing hit.</summary>
        public static void SendCollision(GameObject target, GameObject other)
        {
            Collision2D collision = new Collision2D();
            collision.m_GameObject = other;
            Send(target, "OnCollisionEnter2D", collision);
        }

        /// <summary>Delivers OnTriggerEnter2D to the scripts of target, with other's collider.</summary>
        public static void SendTrigger(GameObject target, GameObject other)
        {
            Send(target, "OnTriggerEnter2D", other.GetComponent<Collider2D>());
        }

        static void Send(GameObject target, string message, object argument)
        {
            Engine.InFrame(() =>
            {
                if (!target.activeInHierarchy)
                    return;
                foreach (Component c in target.m_Components.ToArray())
                {
                    if (c is MonoBehaviour && !c.m_Destroyed)
                        Engine.CallMessage(c, message, argument);
                }
            });
        }

        /// <summary>Sends OnApplicationPause(paused) to every script on an active object.</summary>
        public static void Pause(bool paused)
        {
            Broadcast("OnApplicationPause", paused);
        }

        /// <summary>Sends OnApplicationQuit to every script on an active object.</summary>
        public static void Quit()
        {
            Broadcast("OnApplicationQuit", null);
        }

        static void Broadcast(string message, object argument)
        {
            Engine.InFrame(() =>
            {
                foreach (Component c in Engine.components.ToArray())
                {
                    if (c is MonoBehaviour && !c.m_Destroyed && c.m_GameObject.activeInHierarchy)
                        Engine.CallMessage(c, message, argument);
                }
            });
        }

        /// <summary>Presses (true) or releases a key: Input.GetKeyDown reports it during the next frame.</summary>
        public static void SetKey(KeyCode key, bool pressed)
        {
            Input.SetKey(key, pressed);
        }

        /// <summary>Presses or releases a mouse button (a touch is button 0).</summary>
        public static void SetMouseButton(int button, bool pressed)
        {
            Input.SetMouseButton(button, pressed);
        }

        /// <summary>The live objects of the scene (prefabs excluded), in creation order.</summary>
        public static IEnumerable<GameObject> AllObjects
        {
            get { return new List<GameObject>(Engine.SceneObjects()); }
        }

        /// <summary>A prefab: an object kept out of the scene (no messages, not found), to Instantiate.
        /// Objects parented under it belong to it.</summary>
        public static GameObject CreatePrefab(string name)
        {
            return new GameObject(name, true);
        }

        /// <summary>What Resources.Load returns for that path (before looking for files).</summary>
        public static void RegisterResource(string path, Object obj)
        {
            Engine.resources[path] = obj;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; private set; }
        public static float time { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        public static float timeScale { get; set; } = 1f;

        /// <summary>FixedUpdate runs once a frame here, so its step is the frame's scaled step.</summary>
        public static float fixedDeltaTime { get; private set; } = 0.02f;

        internal static void Advance(float dt)
        {
            deltaTime = dt * timeScale;
            fixedDeltaTime = deltaTime;
            time += deltaTime;
            realtimeSinceStartup += dt;
        }

        internal static void ResetClock()
        {
            timeScale = 1f;
            deltaTime = 0f;
            time = 0f;
            realtimeSinceStartup = 0f;
            fixedDeltaTime = 0.02f;
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_Owner;
        internal string m_MethodName;
        internal List<IEnumerator> m_Stack = new List<IEnumerator>();
        internal bool m_Done;
        internal object m_Wait;
        internal int m_YieldFrame;
        internal int m_EndOfFrameDue;
        internal float m_WaitUntil;

        internal Coroutine()
        {
        }
    }

    /// <summary>Waits the given seconds of scaled time (Time.time).</summary>
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;

        public WaitForSeconds(float seconds)
        {
            m_Seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed class WaitForFixedUpdate : YieldInstruction
    {
    }
}
