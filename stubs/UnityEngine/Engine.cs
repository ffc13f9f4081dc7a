// Stand-in for the part of the Unity engine that the scripts never call: the player loop and scene
// loading's field values. These two calls are the only ones the stand-in adds beyond Unity's own.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
    public static class Engine {
        private const BindingFlags members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        private static readonly List<(MonoBehaviour owner, IEnumerator routine, float wakeAt)> waiting = new List<(MonoBehaviour, IEnumerator, float)>();

        // Runs one frame: Awake the first time a script's object is active (all before any Start),
        // Start once, then FixedUpdate, Update, the coroutines whose wait is over and LateUpdate.
        public static void RunFrame(float deltaTime) {
            Time.deltaTime = Time.fixedDeltaTime = deltaTime;
            Time.time += deltaTime;
            MonoBehaviour[] scripts = Object.FindObjectsOfType<MonoBehaviour>();
            foreach (MonoBehaviour script in scripts)
                if (!script.awakeSent && script.gameObject.activeInHierarchy) {
                    script.awakeSent = true;
                    Send(script, "Awake");
                }
            foreach (MonoBehaviour script in scripts)
                if (script.awakeSent && !script.startSent && script.gameObject.activeInHierarchy) {
                    script.startSent = true;
                    Send(script, "Start");
                }
            sendToStarted(scripts, "FixedUpdate");
            sendToStarted(scripts, "Update");
            foreach (var wait in waiting.ToArray())
                if (wait.wakeAt <= Time.time && wait.owner.gameObject.activeInHierarchy) {
                    waiting.Remove(wait);
                    Step(wait.owner, wait.routine);
                }
            sendToStarted(scripts, "LateUpdate");
        }

        // Sets a script's field by name, a base class's private one too, as a loaded scene does.
        public static void SetField(object script, string field, object value) {
            for (Type type = script.GetType(); type != null; type = type.BaseType) {
                FieldInfo info = type.GetField(field, members | BindingFlags.DeclaredOnly);
                if (info != null) {
                    info.SetValue(script, value);
                    return;
                }
            }
            throw new MissingFieldException(script.GetType().Name, field);
        }

        private static void sendToStarted(MonoBehaviour[] scripts, string message) {
            foreach (MonoBehaviour script in scripts)
                if (script.startSent && script.gameObject.activeInHierarchy)
                    Send(script, message);
        }

        internal static void Send(object script, string message, params object[] args) =>
            script.GetType().GetMethod(message, members)?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);

        internal static void Step(MonoBehaviour owner, IEnumerator routine) {
            if (routine.MoveNext())
                waiting.Add((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }
    }
}
