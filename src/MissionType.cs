/// <summary>
/// Mission kinds; FOLLOW_PATH, the only value, is 0.
/// </summary>
public enum MissionType { FOLLOW_PATH }
