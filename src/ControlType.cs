/// <summary>
/// Control schemes; BUTTON, the only value, is 0, PlayerPrefs.GetInt's default.
/// </summary>
public enum ControlType { BUTTON }
