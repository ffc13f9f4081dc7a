using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Settings keys and the game's score ids (leaderboard ids), indexed by a mission's ScoreIndex.
/// </summary>
public class GameSettings : Singleton<GameSettings> {
    public enum SpeedUnit { KM }

    public const string PP_SOUND_ACTIVE = "pp_sound_active";

    [SerializeField]
    private List<string> currentScores = new List<string>();

    public List<string> CurrentScores {
        get {
            return currentScores;
        }
    }
}
