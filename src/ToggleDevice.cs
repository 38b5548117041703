/*
 * A device whose use flips its state: Disabled becomes Enabled, and any other state becomes
 * Disabled.
 */
using UnityEngine;

public class ToggleDevice : Device
{
    public override void OnDeviceInitialized()
    {
        this.type = DeviceType.Toggle;
        base.OnDeviceInitialized();
    }

    public override void use()
    {
        DeviceState value = DeviceState.Disabled;
        if(state == DeviceState.Disabled)
        {
            value = DeviceState.Enabled;
        }

        setState(value);
    }
}
