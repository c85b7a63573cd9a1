// Stand-in for UnityEngine.MonoBehaviour: Unity's messages (Awake, OnEnable, Start, Update ...)
// found by reflection, Invoke and coroutines, all driven by Host's frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        static readonly Dictionary<string, MethodInfo[]> methodCache = new Dictionary<string, MethodInfo[]>();

        internal bool awoken;
        internal bool started;
        internal bool onEnableCalled;

        internal void Wake()
        {
            if (awoken)
            {
                return;
            }
            awoken = true;
            Call("Awake", null, false);
        }

        internal void Enable()
        {
            if (onEnableCalled)
            {
                return;
            }
            onEnableCalled = true;
            Call("OnEnable", null, false);
        }

        internal void Disable()
        {
            if (!onEnableCalled)
            {
                return;
            }
            onEnableCalled = false;
            Call("OnDisable", null, false);
        }

        /// <summary>True while Unity would send this behaviour Start and Update.</summary>
        internal bool Running
        {
            get { return !destroyed && enabledValue && awoken && gameObjectValue.activeInHierarchy; }
        }

        /// <summary>
        /// Calls the method of that name, public or private, declared here or in a base class;
        /// one taking a parameter gets the value when withArgument is set. Exceptions are logged
        /// as Unity logs them, and the frame goes on.
        /// </summary>
        internal bool Call(string methodName, object value, bool withArgument)
        {
            MethodInfo method = Find(GetType(), methodName, withArgument);
            if (method == null)
            {
                return false;
            }
            try
            {
                method.Invoke(this, method.GetParameters().Length == 0 ? null : new object[] { value });
            }
            catch (TargetInvocationException e)
            {
                // This stub logs the inner exception as one error string built from its type,
                // message, behaviour and method name and stack trace, while Unity reports an
                // exception thrown by a message as a logged exception.
                Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " in " + GetType().Name + "." + methodName + "\n" + e.InnerException.StackTrace);
            }
            return true;
        }

        static MethodInfo Find(Type type, string methodName, bool withArgument)
        {
            string key = type.FullName + ":" + methodName;
            MethodInfo[] candidates;
            if (!methodCache.TryGetValue(key, out candidates))
            {
                List<MethodInfo> found = new List<MethodInfo>();
                for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (m.Name == methodName && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition && !m.IsAbstract)
                        {
                            found.Add(m);
                        }
                    }
                }
                candidates = found.ToArray();
                methodCache[key] = candidates;
            }
            foreach (MethodInfo m in candidates)
            {
                if (m.GetParameters().Length == (withArgument ? 1 : 0))
                {
                    return m;
                }
            }
            foreach (MethodInfo m in candidates)
            {
                if (m.GetParameters().Length == 0 || withArgument)
                {
                    return m;
                }
            }
            return null;
        }

        public void Invoke(string methodName, float time)
        {
            Host.AddInvoke(this, methodName, time);
        }

        public void CancelInvoke()
        {
            Host.CancelInvokes(this, null);
        }

        public void CancelInvoke(string methodName)
        {
            Host.CancelInvokes(this, methodName);
        }

        /// <summary>Runs the routine at once up to its first yield; Host resumes it after that.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine(this, routine);
            Host.StartCoroutine(coroutine);
            return coroutine;
        }

        public void StopAllCoroutines()
        {
            Host.StopCoroutines(this);
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        internal bool done;
        internal object waitFor;
        internal int yieldedFrame;
        internal float resumeAt;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }
}
