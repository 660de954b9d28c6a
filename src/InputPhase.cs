/// <summary>
/// Input phases; Inputs passes the phase on to the puppet's RegisterControl.
/// </summary>
public enum InputPhase { Update }
