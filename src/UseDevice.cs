/*
 * A device that use can only switch from Disabled to Enabled; otherwise use does nothing.
 */
using UnityEngine;

public class UseDevice : Device
{
    public override void OnDeviceInitialized()
    {
        this.type = DeviceType.Use;
        base.OnDeviceInitialized();
    }

    public override void use()
    {
        if(state == DeviceState.Disabled)
        {
            setState(DeviceState.Enabled);
        }
    }
}
