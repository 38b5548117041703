/*
 * Sets a TextMeshPro or TextMeshProUGUI on the same object to the localized string for stringID,
 * looked up in Awake with "<id>" as the fallback text. Every live view is kept in a static list so
 * GetByStringID can return the first one with a given id.
 */
using UnityEngine;
using TMPro;
using System.Collections.Generic;

public class AELocalizedTextView : MonoBehaviour {

    [SerializeField]
    [HideInInspector]
    public string stringID;

    TextMeshPro _textMesh;
    TextMeshProUGUI _textMeshUI;

    static List<AELocalizedTextView> items = new List<AELocalizedTextView>();
    public string StringID
    {
        set
        {
            // Setting the id also looks up and shows its text at once.
            stringID = value;
            Text = LocalLang.findTextWithStringId(value);
        }
    }
    public string Text
	{
		get 
		{
			// The 3D TextMeshPro is used when both components exist.
			return (textMesh != null)? textMesh.text : textMeshUI.text;
		}
		set
		{
			if(textMesh != null)
                textMesh.text = value;
			else if(textMeshUI != null)
                textMeshUI.text = value;
			
		}
	}

	TextMeshPro textMesh
	{
		get 
		{
            if (_textMesh == null)
                _textMesh = GetComponent<TextMeshPro> ();
			return _textMesh;
		}
	}
	TextMeshProUGUI textMeshUI
	{
		get 
		{
			if (_textMeshUI == null)
				_textMeshUI = GetComponent<TextMeshProUGUI> ();
			return _textMeshUI;
		}
	}

    void Awake()
    {
        items.Add(this);
        string s = LocalLang.findTextWithStringId(stringID, "<" + stringID + ">");
        if (textMesh != null)
			textMesh.text = s;
		else if(textMeshUI != null)
			textMeshUI.text = s;
    }
    void Start()
    {
    }

    void OnDestroy()
    {
        items.Remove(this);
    }

    public static AELocalizedTextView GetByStringID(string id)
    {
        // Returns the first registered match in registration order, or null if none.
        foreach (var v in items)
            if (v.stringID.Equals(id))
                return v;
        return null;
    }
}
