/// <summary>
/// Controller buttons; Inputs maps each one by name to the KeyCode of the same name.
/// </summary>
public enum ControllerButton { Mouse0 }
