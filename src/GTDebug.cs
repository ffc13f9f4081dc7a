using UnityEngine;

/// <summary>
/// Errors logged in every build.
/// </summary>
public class GTDebug {
    public static void logErrorAlways(string message){
        Debug.LogError(message);
    }
}
