// None: a device of no kind; canSetState answers Inactive for it.
public enum DeviceType { None, Use, Toggle }
