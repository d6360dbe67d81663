// Stand-in for the part of the Unity engine that drives the scripts: the scene's objects, frames,
// trigger contacts and coroutines, on game time that Time.timeScale scales.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<GameObject> Objects = new List<GameObject>();
        static readonly List<(GameObject a, GameObject b)> contacts = new List<(GameObject, GameObject)>();
        static readonly List<(IEnumerator routine, double due)> routines = new List<(IEnumerator, double)>();
        static double time;

        public static void Clear()
        {
            Objects.Clear();
            contacts.Clear();
            routines.Clear();
            time = 0;
            RenderSettings.skybox = null;
            RenderSettings.ambientIntensity = 1;
        }

        public static void Frame(float dt)
        {
            Time.deltaTime = dt * Time.timeScale;
            time += Time.deltaTime;
            foreach (var script in Scripts())
                if (!script.started)
                {
                    script.started = true;
                    Call(script, "Start", null);
                }
            if (Time.timeScale > 0)
                foreach (var (a, b) in contacts.ToList().Where(c => Touching(c.a, c.b)))
                {
                    Send(a, "OnTriggerStay", b);
                    Send(b, "OnTriggerStay", a);
                }
            foreach (var script in Scripts())
                Call(script, "Update", null);
            // Due within a ten-thousandth of a second, so that summed frame times meet a wait.
            foreach (var due in routines.Where(r => r.due <= time + 1e-4).ToList())
            {
                routines.Remove(due);
                Step(due.routine);
            }
        }

        public static void Touch(GameObject a, GameObject b)
        {
            contacts.Add((a, b));
            // In Unity, trigger enter needs enabled colliders on both objects; this stub checks
            // only that both are active, and it records the contact even when they are not.
            if (a.activeSelf && b.activeSelf)
            {
                Send(a, "OnTriggerEnter", b);
                Send(b, "OnTriggerEnter", a);
            }
        }

        public static void Part(GameObject a, GameObject b) =>
            contacts.RemoveAll(c => c == (a, b) || c == (b, a));

        internal static void StartCoroutine(MonoBehaviour script, string methodName) =>
            Step((IEnumerator)Method(script, methodName).Invoke(script, null));

        internal static bool Call(MonoBehaviour script, string methodName, object argument)
        {
            var method = Method(script, methodName);
            method?.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { argument });
            return method != null;
        }

        static MethodInfo Method(MonoBehaviour script, string methodName) =>
            script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

        static void Step(IEnumerator routine)
        {
            // Any yield other than WaitForSeconds resumes on a later frame here, whereas Unity
            // waits for a yielded coroutine to finish.
            if (routine.MoveNext())
                routines.Add((routine, time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0)));
        }

        static IEnumerable<MonoBehaviour> Scripts() =>
            from o in Objects.ToList()
            from script in o.components.OfType<MonoBehaviour>().ToList()
            where o.activeSelf && script.enabled
            select script;

        static bool Touching(GameObject a, GameObject b) =>
            a.activeSelf && b.activeSelf
            && a.GetComponent<Collider>() is { enabled: true } && b.GetComponent<Collider>() is { enabled: true };

        static void Send(GameObject to, string methodName, GameObject other)
        {
            foreach (var script in to.components.OfType<MonoBehaviour>().ToList())
                Call(script, methodName, other.GetComponent<Collider>());
        }
    }
}
