// Stand-in for Unity's Debug log, written to the console.
using System;

namespace UnityEngine {
    public class Debug {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }
}
