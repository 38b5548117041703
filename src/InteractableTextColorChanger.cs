/*
 * Keeps a text's colour in line with a Selectable's interactable state. OnEnable applies the
 * matching colour at once, and Update polls every frame, reassigning the colour only when it
 * differs from the one that state requires.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(UnityEngine.UI.Selectable))]
public class InteractableTextColorChanger : MonoBehaviour
{
    public UnityEngine.UI.Selectable selectable;
    private bool interactable;

    public Text textToChange;
    public Color colorNormal;
    public Color colorInactive;

    private void OnEnable()
    {

        OnInteractableChanged();

    }


    private void OnInteractableChanged()
    {
        textToChange.color = (selectable.interactable) ? colorNormal : colorInactive;
        interactable = selectable.interactable;
    }
    private void Update()
    {
        if(selectable.interactable && textToChange.color != colorNormal)
        {
            textToChange.color = colorNormal;
        }
        if(!selectable.interactable && textToChange.color != colorInactive)
        {
            textToChange.color = colorInactive;
        }

    }
}
