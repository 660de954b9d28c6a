/// <summary>
/// Chooses between the Update and LateUpdate steps of a frame.
/// </summary>
public enum UpdatePhase { Update, LateUpdate }
