// Not a Unity API: the frame loop that the Unity player would run, stepped by the host program
// (the example or a test). Frames are 1/30 s of game time; the wall clock is never read.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Host
    {
        public const float FrameSeconds = 1f / 30f;

        internal static readonly List<GameObject> Objects = new List<GameObject>();
        static readonly List<Object> destroyQueue = new List<Object>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<PendingInvoke> invokes = new List<PendingInvoke>();

        class PendingInvoke
        {
            public MonoBehaviour owner;
            public string method;
            public float due;
        }

        /// <summary>Set by Application.Quit: the host should stop.</summary>
        public static bool QuitRequested { get; internal set; }

        internal static void Register(GameObject go)
        {
            Objects.Add(go);
        }

        /// <summary>Runs frames covering the given game time (at least one).</summary>
        public static void Step(float seconds)
        {
            // Game time moves only in whole fixed frames, unlike Unity's measured frame time:
            // Step(0.1f) runs 3 frames, and Step(0f) still runs 1.
            int frames = Math.Max(1, (int)Math.Round(seconds / FrameSeconds));
            for (int i = 0; i < frames; i++)
            {
                Frame();
            }
        }

        static void Frame()
        {
            Time.Advance(FrameSeconds);
            foreach (MonoBehaviour b in Behaviours())
            {
                if (b.Running && !b.started)
                {
                    b.started = true;
                    b.Call("Start", null, false);
                }
            }
            foreach (MonoBehaviour b in Behaviours())
            {
                if (b.Running && b.started)
                {
                    b.Call("Update", null, false);
                }
            }
            RunInvokes();
            ResumeCoroutines(false);
            foreach (MonoBehaviour b in Behaviours())
            {
                if (b.Running && b.started)
                {
                    b.Call("LateUpdate", null, false);
                }
            }
            GUILayout.drawn.Clear();
            // OnGUI runs in a single pass each frame, whereas Unity calls it for layout, repaint
            // and each input event; a press that no control takes in this pass is dropped.
            foreach (MonoBehaviour b in Behaviours())
            {
                if (b.Running && b.started)
                {
                    b.Call("OnGUI", null, false);
                }
            }
            GUILayout.pressed = null;
            ResumeCoroutines(true);
            FlushDestroyed();
        }

        /// <summary>
        /// Makes a tree built by the host a prefab asset loaded from the path: it leaves the scene
        /// (nothing runs on it) and counts as active, so its instances start active, as Unity's
        /// prefabs do. Build it inactive, so that nothing woke on it.
        /// </summary>
        public static void AddPrefab(string path, GameObject prefab)
        {
            foreach (Transform t in prefab.GetComponentsInChildren<Transform>(true))
            {
                Objects.Remove(t.gameObject);
            }
            prefab.activeSelfValue = true;
            Resources.prefabs[path] = prefab;
        }

        /// <summary>Presses the GUI button or toggle with this caption on the next GUI pass.</summary>
        public static void PressButton(string caption)
        {
            GUILayout.pressed = caption;
        }

        /// <summary>The captions, labels and boxes the GUI drew on the last frame.</summary>
        public static List<string> GuiCaptions
        {
            get { return new List<string>(GUILayout.drawn); }
        }

        static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> all = new List<MonoBehaviour>();
            foreach (GameObject go in Objects.ToArray())
            {
                foreach (Component c in go.components)
                {
                    MonoBehaviour b = c as MonoBehaviour;
                    if (b != null)
                    {
                        all.Add(b);
                    }
                }
            }
            return all;
        }

        /// <summary>Sends OnApplicationPause to every active behaviour, as the OS would.</summary>
        public static void Pause(bool paused)
        {
            SendToAll("OnApplicationPause", paused, true);
        }

        internal static void SendToAll(string message, object value, bool withArgument)
        {
            foreach (MonoBehaviour b in Behaviours())
            {
                if (b.Running)
                {
                    b.Call(message, value, withArgument);
                }
            }
        }

        /// <summary>A tap on an object: NGUI sends it OnPress(true), OnPress(false), then OnClick.</summary>
        public static void Click(GameObject target)
        {
            // No raycast is made: the target gets these messages whether or not it has an enabled
            // collider, unlike NGUI, which reaches only objects hit through a collider.
            target.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
            target.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
            target.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float delay)
        {
            invokes.Add(new PendingInvoke { owner = owner, method = method, due = Time.time + delay });
        }

        internal static void CancelInvokes(MonoBehaviour owner, string method)
        {
            invokes.RemoveAll(i => i.owner == owner && (method == null || i.method == method));
        }

        static void RunInvokes()
        {
            foreach (PendingInvoke pending in invokes.ToArray())
            {
                if (!invokes.Contains(pending) || pending.due > Time.time)
                {
                    continue;
                }
                invokes.Remove(pending);
                if (pending.owner)
                {
                    pending.owner.Call(pending.method, null, false);
                }
            }
        }

        internal static void StartCoroutine(Coroutine coroutine)
        {
            coroutines.Add(coroutine);
            Advance(coroutine);
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.owner == owner)
                {
                    c.done = true;
                    coroutines.Remove(c);
                }
            }
        }

        static void Advance(Coroutine coroutine)
        {
            bool more;
            try
            {
                more = coroutine.routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogError(e.GetType().Name + ": " + e.Message + " in a coroutine of " + coroutine.owner.GetType().Name + "\n" + e.StackTrace);
                more = false;
            }
            if (!more)
            {
                coroutine.done = true;
                coroutines.Remove(coroutine);
                return;
            }
            coroutine.waitFor = coroutine.routine.Current;
            coroutine.yieldedFrame = Time.frameCount;
            WaitForSeconds wait = coroutine.waitFor as WaitForSeconds;
            if (wait != null)
            {
                coroutine.resumeAt = Time.time + wait.seconds;
            }
        }

        static void ResumeCoroutines(bool endOfFrame)
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.done)
                {
                    continue;
                }
                if (!c.owner || !c.owner.gameObject.activeInHierarchy)
                {
                    c.done = true;
                    coroutines.Remove(c);
                    continue;
                }
                if ((c.waitFor is WaitForEndOfFrame) == endOfFrame && Ready(c))
                {
                    Advance(c);
                }
            }
        }

        static bool Ready(Coroutine c)
        {
            object wait = c.waitFor;
            if (wait is WaitForEndOfFrame)
            {
                return true;
            }
            if (wait is WaitForSeconds)
            {
                return Time.time >= c.resumeAt;
            }
            if (wait is Coroutine)
            {
                return ((Coroutine)wait).done;
            }
            if (wait is AsyncOperation)
            {
                return ((AsyncOperation)wait).isDone;
            }
            return c.yieldedFrame < Time.frameCount;
        }

        internal static void QueueDestroy(Object obj)
        {
            if (!destroyQueue.Contains(obj))
            {
                destroyQueue.Add(obj);
            }
        }

        static void FlushDestroyed()
        {
            while (destroyQueue.Count > 0)
            {
                Object obj = destroyQueue[0];
                destroyQueue.RemoveAt(0);
                DestroyNow(obj);
            }
        }

        /// <summary>Runs OnDisable and OnDestroy, detaches the object and marks it destroyed.</summary>
        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed)
            {
                return;
            }
            GameObject go = obj as GameObject;
            if (go != null)
            {
                foreach (Transform child in go.transform.children.ToArray())
                {
                    DestroyNow(child.gameObject);
                }
                foreach (Component c in go.components.ToArray())
                {
                    DestroyComponent(c);
                }
                go.destroyed = true;
                go.transform.SetParentSilently(null);
                Objects.Remove(go);
                return;
            }
            Component component = obj as Component;
            // Destroying a Transform here destroys its whole GameObject, unlike Unity, which
            // refuses to destroy a Transform and logs an error.
            if (component is Transform)
            {
                DestroyNow(component.gameObject);
            }
            else if (component != null)
            {
                DestroyComponent(component);
                component.gameObject.components.Remove(component);
            }
            else
            {
                obj.destroyed = true;
            }
        }

        static void DestroyComponent(Component c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (b != null)
            {
                b.Disable();
                if (b.awoken)
                {
                    b.Call("OnDestroy", null, false);
                }
                CancelInvokes(b, null);
                StopCoroutines(b);
            }
            c.destroyed = true;
        }

        /// <summary>A change of scene: every root object not kept by DontDestroyOnLoad is destroyed.</summary>
        public static void LoadScene(string name)
        {
            Application.loadedLevelName = name;
            foreach (GameObject go in Objects.ToArray())
            {
                if (go.transform.parent == null && !go.keepOnLoad)
                {
                    DestroyNow(go);
                }
            }
        }

        /// <summary>The screen the game runs on: size in pixels and density.</summary>
        public static void SetScreen(int width, int height, float dpi)
        {
            Screen.width = width;
            Screen.height = height;
            Screen.dpi = dpi;
        }

        /// <summary>For tests: destroys every object and clears pending calls, time and caches.</summary>
        public static void Reset()
        {
            foreach (GameObject go in Objects.ToArray())
            {
                if (go.transform.parent == null)
                {
                    DestroyNow(go);
                }
            }
            Objects.Clear();
            destroyQueue.Clear();
            coroutines.Clear();
            invokes.Clear();
            QuitRequested = false;
            GUILayout.pressed = null;
            GUILayout.drawn.Clear();
            Time.Reset();
            SetScreen(1280, 720, 320f);
            Application.loadedLevelName = "GameLobby";
            Resources.Reset();
            PlayerPrefs.Reset();
        }
    }
}
