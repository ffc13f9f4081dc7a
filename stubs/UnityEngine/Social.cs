// Stand-in for Unity's Social, the leaderboard service: logs the score and answers success.
using System;

namespace UnityEngine {
    public class Social {
        public static void ReportScore(long score, string board, Action<bool> callback) {
            Debug.Log("Leaderboard " + board + ": score " + score + " reported");
            callback(true);
        }
    }
}
