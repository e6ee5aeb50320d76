// Stand-in for the Unity engine: the player loop behind the object model. It keeps the live
// objects, delivers the script messages by name through reflection, runs coroutines, defers
// Destroy and scene loads to the end of the frame, and copies hierarchies for Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Engine
    {
        static List<GameObject> gameObjects = new List<GameObject>();
        internal static List<Component> components = new List<Component>();
        static List<Coroutine> coroutines = new List<Coroutine>();
        internal static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static Dictionary<string, Object> resources = new Dictionary<string, Object>();

        static bool inFrame;
        static bool inEndOfFrame;
        static int frame;
        static int suspendActivation;
        static List<Object> pendingDestroys = new List<Object>();
        static string pendingScene;

        // ---------------------------------------------------------------- registry

        internal static void Register(GameObject go)
        {
            gameObjects.Add(go);
        }

        internal static void Register(Component c)
        {
            if (!(c is Transform))
                components.Add(c);
        }

        internal static IEnumerable<GameObject> LiveGameObjects()
        {
            foreach (GameObject go in gameObjects.ToArray())
            {
                if (!go.m_Destroyed)
                    yield return go;
            }
        }

        internal static IEnumerable<GameObject> SceneObjects()
        {
            foreach (GameObject go in LiveGameObjects())
            {
                if (!go.IsAsset)
                    yield return go;
            }
        }

        internal static IEnumerable<Object> FindObjects(Type type)
        {
            if (type == typeof(GameObject))
            {
                foreach (GameObject go in LiveGameObjects())
                {
                    if (go.activeInHierarchy)
                        yield return go;
                }
                yield break;
            }
            foreach (Component c in components.ToArray())
            {
                if (!c.m_Destroyed && type.IsInstanceOfType(c) && c.m_GameObject.activeInHierarchy)
                    yield return c;
            }
        }

        static void Purge()
        {
            gameObjects.RemoveAll(go => go.m_Destroyed);
            components.RemoveAll(c => c.m_Destroyed);
        }

        // ---------------------------------------------------------------- messages

        static Dictionary<Type, Dictionary<string, MethodInfo>> methodCache = new Dictionary<Type, Dictionary<string, MethodInfo>>();

        /// <summary>The most derived instance method of that name, private ones included.</summary>
        internal static MethodInfo FindMethod(Type type, string name)
        {
            Dictionary<string, MethodInfo> byName;
            if (!methodCache.TryGetValue(type, out byName))
            {
                byName = new Dictionary<string, MethodInfo>();
                methodCache[type] = byName;
            }
            MethodInfo found;
            if (byName.TryGetValue(name, out found))
                return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == name && !m.IsGenericMethodDefinition)
                    {
                        found = m;
                        break;
                    }
                }
            }
            byName[name] = found;
            return found;
        }

        /// <summary>Calls a script message if the script has it; exceptions are logged as the engine does.</summary>
        internal static object CallMessage(Component c, string name, params object[] args)
        {
            MethodInfo m = FindMethod(c.GetType(), name);
            if (m == null)
                return null;
            int count = m.GetParameters().Length;
            object[] actual = count == 0 ? null : (args != null && args.Length == count ? args : new object[count]);
            try
            {
                return m.Invoke(c, actual);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
                return null;
            }
        }

        // ---------------------------------------------------------------- activation

        /// <summary>Delivers Awake, OnEnable or OnDisable so the component matches its object's state.</summary>
        internal static void RefreshComponent(Component c)
        {
            if (suspendActivation > 0 || c.m_Destroyed || c is Transform)
                return;
            bool active = c.m_GameObject.activeInHierarchy;
            if (active && !c.m_Awoken)
            {
                c.m_Awoken = true;
                if (c is MonoBehaviour)
                    CallMessage(c, "Awake");
                if (c.m_Destroyed)
                    return;
                active = c.m_GameObject.activeInHierarchy;
            }
            bool want = active && (!(c is Behaviour) || ((Behaviour)c).enabled);
            if (want && !c.m_EnabledCalled)
            {
                c.m_EnabledCalled = true;
                if (c is MonoBehaviour)
                    CallMessage(c, "OnEnable");
            }
            else if (!want && c.m_EnabledCalled)
            {
                c.m_EnabledCalled = false;
                if (c is MonoBehaviour)
                    CallMessage(c, "OnDisable");
            }
            if (!c.m_GameObject.activeInHierarchy && c is MonoBehaviour)
                StopAll((MonoBehaviour)c);
        }

        internal static void RefreshActivation(GameObject go)
        {
            if (suspendActivation > 0 || (object)go == null || go.m_Destroyed)
                return;
            foreach (Component c in go.m_Components.ToArray())
                RefreshComponent(c);
            foreach (Transform child in go.m_Transform.m_Children.ToArray())
                RefreshActivation(child.m_GameObject);
        }

        static void ActivateScene()
        {
            foreach (GameObject go in SceneObjects())
            {
                if (go.m_Transform.m_Parent == null)
                    RefreshActivation(go);
            }
        }

        // ---------------------------------------------------------------- instantiate

        internal static Object Instantiate(Object original)
        {
            if ((object)original == null)
                throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject;
            if ((object)source == null && original is Component)
                source = ((Component)original).m_GameObject;
            if ((object)source == null)
                return original.CloneShallow();

            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            List<Component> copies = new List<Component>();
            GameObject copy = CloneTree(source, null, map, copies);
            copy.name = source.name + "(Clone)";
            copy.m_IsAsset = false;
            foreach (Component c in copies)
                RemapFields(c, map);

            RefreshActivation(copy);
            return original is GameObject ? copy : map[original];
        }

        static GameObject CloneTree(GameObject src, Transform newParent, Dictionary<Object, Object> map, List<Component> copies)
        {
            GameObject dst = (GameObject)src.CloneShallow();
            dst.m_Components = new List<Component>();
            map[src] = dst;
            Register(dst);
            foreach (Component comp in src.m_Components)
            {
                if (comp.m_Destroyed)
                    continue;
                Component cc = (Component)comp.CloneShallow();
                cc.m_GameObject = dst;
                cc.m_Awoken = false;
                cc.m_EnabledCalled = false;
                cc.m_Started = false;
                if (cc is MonoBehaviour)
                    ((MonoBehaviour)cc).m_Coroutines = new List<Coroutine>();
                if (cc is Transform)
                {
                    Transform t = (Transform)cc;
                    t.m_Children = new List<Transform>();
                    t.m_Parent = newParent;
                    if (newParent != null)
                        newParent.m_Children.Add(t);
                    dst.m_Transform = t;
                }
                dst.m_Components.Add(cc);
                map[comp] = cc;
                copies.Add(cc);
                Register(cc);
            }
            foreach (Transform child in src.m_Transform.m_Children)
                CloneTree(child.m_GameObject, dst.m_Transform, map, copies);
            return dst;
        }

        static readonly HashSet<Type> engineBaseTypes = new HashSet<Type>
        {
            typeof(Object), typeof(GameObject), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(Transform)
        };

        /// <summary>Points references into the copied tree at the copies; arrays and lists become new ones.</summary>
        static void RemapFields(Component copy, Dictionary<Object, Object> map)
        {
            for (Type t = copy.GetType(); t != null && !engineBaseTypes.Contains(t); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(copy);
                    if (value == null)
                        continue;
                    if (value is Delegate)
                    {
                        // Events and callbacks are not part of a copy, as the engine does not serialize them.
                        f.SetValue(copy, null);
                    }
                    else if (value is Object)
                    {
                        Object mapped;
                        if (map.TryGetValue((Object)value, out mapped))
                            f.SetValue(copy, mapped);
                    }
                    else if (value is Array)
                    {
                        Array array = (Array)((Array)value).Clone();
                        if (array.Rank == 1 && !array.GetType().GetElementType().IsValueType)
                        {
                            for (int i = 0; i < array.Length; i++)
                                array.SetValue(Remap(array.GetValue(i), map), i);
                        }
                        f.SetValue(copy, array);
                    }
                    else if (value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
                    {
                        IList list = (IList)Activator.CreateInstance(value.GetType());
                        foreach (object item in (IList)value)
                            list.Add(Remap(item, map));
                        f.SetValue(copy, list);
                    }
                }
            }
        }

        static object Remap(object item, Dictionary<Object, Object> map)
        {
            Object o = item as Object;
            Object mapped;
            if ((object)o != null && map.TryGetValue(o, out mapped))
                return mapped;
            return item;
        }

        // ---------------------------------------------------------------- destroy

        internal static void Destroy(Object obj)
        {
            if ((object)obj == null || obj.m_Destroyed)
                return;
            // Unity always delays Destroy until after the current Update loop. Here the delay
            // holds only inside Step or InFrame, and a call made outside any frame destroys the
            // object, and for a GameObject its whole child tree, at once.
            if (inFrame)
            {
                if (!pendingDestroys.Contains(obj))
                    pendingDestroys.Add(obj);
            }
            else
                DestroyNow(obj);
        }

        internal static void DestroyNow(Object obj)
        {
            if ((object)obj == null || obj.m_Destroyed)
                return;
            GameObject go = obj as GameObject;
            if ((object)go != null)
            {
                List<GameObject> tree = new List<GameObject>();
                CollectTree(go, tree);
                foreach (GameObject g in tree)
                {
                    foreach (Component c in g.m_Components.ToArray())
                        Disable(c);
                }
                foreach (GameObject g in tree)
                {
                    foreach (Component c in g.m_Components.ToArray())
                        Finish(c);
                    g.m_Destroyed = true;
                }
                Transform p = go.m_Transform.m_Parent;
                if (p != null)
                    p.m_Children.Remove(go.m_Transform);
                return;
            }
            Component comp = obj as Component;
            if ((object)comp != null)
            {
                if (comp is Transform)
                {
                    Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
                    return;
                }
                Disable(comp);
                Finish(comp);
                comp.m_GameObject.m_Components.Remove(comp);
                return;
            }
            obj.m_Destroyed = true;
        }

        static void CollectTree(GameObject go, List<GameObject> tree)
        {
            tree.Add(go);
            foreach (Transform child in go.m_Transform.m_Children)
                CollectTree(child.m_GameObject, tree);
        }

        static void Disable(Component c)
        {
            if (c is MonoBehaviour)
                StopAll((MonoBehaviour)c);
            if (c.m_EnabledCalled)
            {
                c.m_EnabledCalled = false;
                if (c is MonoBehaviour)
                    CallMessage(c, "OnDisable");
            }
        }

        static void Finish(Component c)
        {
            if (c.m_Destroyed)
                return;
            if (c is MonoBehaviour)
                StopAll((MonoBehaviour)c);
            if (c.m_Awoken && c is MonoBehaviour)
                CallMessage(c, "OnDestroy");
            c.m_Destroyed = true;
        }

        static void FlushDestroys()
        {
            while (pendingDestroys.Count > 0)
            {
                Object[] batch = pendingDestroys.ToArray();
                pendingDestroys.Clear();
                foreach (Object o in batch)
                    DestroyNow(o);
            }
            Purge();
        }

        // ---------------------------------------------------------------- scenes

        internal static void LoadScene(string name)
        {
            if (name == null || !scenes.ContainsKey(name))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            // Unity completes SceneManager.LoadScene in the next frame rather than at once. Here a
            // load requested inside a frame waits for EndOfFrame, but one requested outside any
            // frame tears down the current scene and builds the new one before returning.
            if (inFrame)
                pendingScene = name;
            else
                DoLoad(name);
        }

        static void DoLoad(string name)
        {
            foreach (GameObject go in SceneObjects())
            {
                if (go.m_Transform.m_Parent == null && !go.m_DontDestroyOnLoad)
                    DestroyNow(go);
            }
            FlushDestroys();
            Application.loadedLevelName = name;
            BuildScene(scenes[name]);
        }

        static void BuildScene(Action build)
        {
            suspendActivation++;
            try
            {
                build();
            }
            finally
            {
                suspendActivation--;
            }
            ActivateScene();
        }

        // ---------------------------------------------------------------- coroutines

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null)
                return null;
            if (!owner.m_GameObject.activeInHierarchy || owner.m_Destroyed)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine();
            co.m_Owner = owner;
            co.m_MethodName = methodName;
            co.m_Stack.Add(routine);
            owner.m_Coroutines.Add(co);
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        internal static void StopCoroutine(Coroutine co)
        {
            co.m_Done = true;
            coroutines.Remove(co);
            if (co.m_Owner != null)
                co.m_Owner.m_Coroutines.Remove(co);
        }

        static void StopAll(MonoBehaviour mb)
        {
            if (mb.m_Coroutines.Count == 0)
                return;
            foreach (Coroutine co in mb.m_Coroutines.ToArray())
                StopCoroutine(co);
        }

        /// <summary>Runs the coroutine until its next yield and records what it waits for.</summary>
        static void Advance(Coroutine co)
        {
            while (!co.m_Done)
            {
                IEnumerator top = co.m_Stack[co.m_Stack.Count - 1];
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    StopCoroutine(co);
                    return;
                }
                if (co.m_Done)
                    return;
                if (!moved)
                {
                    co.m_Stack.RemoveAt(co.m_Stack.Count - 1);
                    if (co.m_Stack.Count == 0)
                    {
                        StopCoroutine(co);
                        // A coroutine that yielded this one goes on at once, as the engine's does.
                        foreach (Coroutine waiting in coroutines.ToArray())
                        {
                            if (!waiting.m_Done && waiting.m_Wait == co)
                                Advance(waiting);
                        }
                        return;
                    }
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator)
                {
                    co.m_Stack.Add((IEnumerator)current);
                    continue;
                }
                co.m_YieldFrame = frame;
                co.m_Wait = current;
                co.m_EndOfFrameDue = inFrame && !inEndOfFrame ? frame : frame + 1;
                if (current is WaitForSeconds)
                    co.m_WaitUntil = Time.time + ((WaitForSeconds)current).m_Seconds;
                return;
            }
        }

        static void ResumeCoroutines(Func<Coroutine, bool> ready)
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (!co.m_Done && ready(co))
                    Advance(co);
            }
        }

        static bool ReadyInUpdate(Coroutine co)
        {
            object w = co.m_Wait;
            if (w is WaitForEndOfFrame || w is WaitForFixedUpdate)
                return false;
            if (co.m_YieldFrame >= frame)
                return false;
            if (w is WaitForSeconds)
                return Time.time >= co.m_WaitUntil;
            if (w is Coroutine)
                return ((Coroutine)w).m_Done;
            return true;
        }

        // ---------------------------------------------------------------- frame

        static void RunStarts()
        {
            foreach (Component c in components.ToArray())
            {
                if (c.m_Started || c.m_Destroyed || !c.m_EnabledCalled || !(c is MonoBehaviour))
                    continue;
                c.m_Started = true;
                object result = CallMessage(c, "Start");
                if (result is IEnumerator && !c.m_Destroyed)
                    StartCoroutine((MonoBehaviour)c, (IEnumerator)result, "Start");
            }
        }

        static void CallAll(string message)
        {
            foreach (Component c in components.ToArray())
            {
                if (c.m_Started && c.m_EnabledCalled && !c.m_Destroyed && c is MonoBehaviour)
                    CallMessage(c, message);
            }
        }

        internal static void Step(float deltaTime)
        {
            inFrame = true;
            try
            {
                frame++;
                Time.Advance(deltaTime);
                // What the sockets received reaches the scripts' handlers at the start of a frame.
                Networking.NetworkTransport.Update();
                RunStarts();
                // Unity calls FixedUpdate once for every fixed timestep that fits into the elapsed
                // time, so a frame may get none or several calls. Here it runs exactly once per
                // Step, whatever deltaTime is.
                CallAll("FixedUpdate");
                ResumeCoroutines(co => co.m_Wait is WaitForFixedUpdate && co.m_YieldFrame < frame);
                RunStarts();
                CallAll("Update");
                ResumeCoroutines(ReadyInUpdate);
                CallAll("LateUpdate");
                inEndOfFrame = true;
                ResumeCoroutines(co => co.m_Wait is WaitForEndOfFrame && co.m_EndOfFrameDue <= frame);
            }
            finally
            {
                inEndOfFrame = false;
                inFrame = false;
                Input.EndFrame();
            }
            EndOfFrame();
        }

        /// <summary>Runs host code as if inside a frame: its destroys and scene load happen when it returns.</summary>
        internal static void InFrame(Action action)
        {
            if (inFrame)
            {
                action();
                return;
            }
            inFrame = true;
            try
            {
                action();
            }
            finally
            {
                inFrame = false;
            }
            EndOfFrame();
        }

        static void EndOfFrame()
        {
            FlushDestroys();
            if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                DoLoad(name);
            }
        }

        internal static void Reset()
        {
            foreach (GameObject go in gameObjects.ToArray())
            {
                if (go.IsAsset)
                    continue;
                foreach (Component c in go.m_Components.ToArray())
                    Finish(c);
                go.m_Destroyed = true;
            }
            coroutines.Clear();
            pendingDestroys.Clear();
            pendingScene = null;
            inFrame = false;
            inEndOfFrame = false;
            suspendActivation = 0;
            frame = 0;
            Purge();
            Time.ResetClock();
            Input.Reset();
            Application.loadedLevelName = "";
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        }
    }
}
