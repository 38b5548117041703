/// <summary>
/// Outcomes of using a device: busy, used, toggled or inactive.
/// </summary>
public enum DeviceResult { Busy, Use, Toggle, Inactive }
