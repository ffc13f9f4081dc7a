using UnityEngine;

/// <summary>
/// Best scores by the index of their score id in GameSettings.CurrentScores, saved like the distance
/// travelled. Scores are times: lower is better.
/// </summary>
public class ScoresHandler : Singleton<ScoresHandler> {
    public long getBestScoreByIndex(int index){
        string scoreId = getScoreId(index);
        return scoreId == null ? 0 : long.Parse(PlayerPrefs.GetString(scoreId, "0"));
    }

    public void sendScoreToServerByIndex(int index, long score){
        string scoreId = getScoreId(index);
        if (scoreId == null)
            return;
        if (!PlayerPrefs.HasKey(scoreId) || score < long.Parse(PlayerPrefs.GetString(scoreId)))
            PlayerPrefs.SetString(scoreId, score.ToString());
        Social.ReportScore(score, scoreId, success => {});
    }

    private string getScoreId(int index){
        if (index >= 0 && index < GameSettings.Instance.CurrentScores.Count)
            return GameSettings.Instance.CurrentScores[index];
        GTDebug.logErrorAlways("Not found a score id with index " + index);
        return null;
    }
}
