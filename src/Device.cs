/*
 * Base component for a switchable device whose state changes run through overridable hooks.
 * setState reacts only to an actual change: it records the new state, calls OnDeviceStateChanged,
 * then a Started hook that raises isEnabling or isDisabling. setStateImmediate skips the change
 * hook and calls the Finished hook that lowers the flag again. canSetState reports Busy while
 * either flag is up. Start calls OnDeviceInitialized, where ToggleDevice and UseDevice set their
 * type before the flags are reset.
 */
using UnityEngine;

public class Device : MonoBehaviour
{
    public DeviceState state;

    public DeviceType type;

    public bool saveState;

    [HideInInspector]
    public string deviceId = System.Guid.NewGuid().ToString();

    [HideInInspector]
    public bool isEnabling = false;

    [HideInInspector]
    public bool isDisabling = false;

    public void setState(DeviceState newState)
    {
        if(newState != this.state)
        {
            this.state = newState;
            OnDeviceStateChanged();
            if(newState == DeviceState.Disabled)
            {
                OnDeviceDisableStarted();
            }
            else if(newState == DeviceState.Enabled)
            {
                OnDeviceEnableStarted();
            }
        }
    }

    public void setStateImmediate(DeviceState newState)
    {
        state = newState;
        if(newState == DeviceState.Disabled)
        {
            OnDeviceDisableFinished();
        }
        else if(newState == DeviceState.Enabled)
        {
            OnDeviceEnableFinished();
        }
    }

    /// <summary>
    /// newState is not consulted; with no transition running, the answer depends only on type, e.g.
    /// a Toggle device returns Toggle.
    /// </summary>
    public DeviceResult canSetState(DeviceState newState)
    {
        if(isEnabling || isDisabling)
            return DeviceResult.Busy;

        if(type == DeviceType.Use)
        {
            return DeviceResult.Use;
        }
        else if(type == DeviceType.Toggle)
        {
            return DeviceResult.Toggle;
        }
        else
        {
            return DeviceResult.Inactive;
        }
    }

    public virtual void OnDeviceInitialized()
    {
        isEnabling = false;
        isDisabling = false;
    }

    public virtual void OnDeviceEnableStarted()
    {
        isEnabling = true;
    }

    public virtual void OnDeviceEnableFinished()
    {
        isEnabling = false;
    }

    public virtual void OnDeviceDisableStarted()
    {
        isDisabling = true;
    }

    public virtual void OnDeviceDisableFinished()
    {
        isDisabling = false;
    }

    public virtual void OnDeviceStateChanged()
    {
        if(saveState)
        {

        }
    }

    // Use this for initialization
    void Start()
    {
        if(saveState)
        {
        }

        OnDeviceInitialized();
    }

    public virtual void use()
    {
    }
}
