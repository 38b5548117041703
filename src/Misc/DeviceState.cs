/// <summary>
/// Whether a device is disabled (0) or enabled (1).
/// </summary>
public enum DeviceState { Disabled, Enabled }
