/// <summary>
/// Names three item effect options: Pulsing, Fade, or None.
/// </summary>
public enum ItemEffect { Pulsing, Fade, None };
