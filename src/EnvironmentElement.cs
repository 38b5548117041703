/*
 * Base component with an id and empty virtual Start, show and hide hooks for subclasses.
 */
using UnityEngine;

public class EnvironmentElement : MonoBehaviour
{
    public string id = string.Empty;

    // Use this for initialization
    public virtual void Start()
    {
    }

    public virtual void show()
    {
    }

    public virtual void hide()
    {
    }
}
