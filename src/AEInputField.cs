/*
 * A single-line text input on a tk2d UI item that shows its text in a TextMeshPro on the same
 * object. A click gives it focus. On mobile it opens the touch keyboard and copies that keyboard's
 * text each frame; elsewhere it reads keystrokes, backspace and Ctrl+V directly. Every edit goes
 * through the text setter, which trims leading whitespace, caps the length, updates the label,
 * raises the change delegate and rebuilds the buffer.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using System.Text.RegularExpressions;

[RequireComponent(typeof(tk2dUIItem), typeof(TextMeshPro))]
public class AEInputField : MonoBehaviour
{
    public ALTEVEL.voidBool del_OnFocused;
    public ALTEVEL.voidString del_OnTextChange;
    public string place_holder = "Enter Text...";
    public int maxLength = 16;

    /// <summary>
    /// Every live field, added in Awake and removed in OnDestroy, so a desktop click can unfocus
    /// the others.
    /// </summary>
    private static List<AEInputField> fields = new List<AEInputField>();

    private bool focused;
    private TextMeshPro _label;
    TouchScreenKeyboard touch;
    System.Text.StringBuilder str;
    /// <summary>
    /// Keeps only the first run of word or whitespace characters, so "ab-cd" becomes "ab".
    /// </summary>
    static Regex reg = new Regex(@"[\w\s]+");

    public string text
    {
        get
        {
            return str.ToString();
        }
        set
        {
            value = value.TrimStart();
            // A maxLength of zero or less skips the cap here.
            int max = maxLength;
            if (max > 0 && value.Length > max)
            {
                value = value.Substring(0, max);
            }
            label.text = value;
            if (del_OnTextChange != null)
                del_OnTextChange(value);
            // The buffer is rebuilt from the trimmed, capped value so the getter matches what the
            // label shows.
            str = new System.Text.StringBuilder(value);
        }
    }
    private TextMeshPro label
    {
        get
        {
            if (_label == null)
            {
                _label = GetComponent<TextMeshPro>();
            }
            return _label;
        }
    }
    private bool Focused
    {
        get
        {
            return focused;
        }
        set
        {
            if (focused != value)
            {
                focused = value;
                if (del_OnFocused != null)
                    del_OnFocused(focused);
                if (Application.isMobilePlatform)
                    if (!focused && touch != null)
                    {
                        touch.active = false;
                    }
            }
        }
    }

    private static void AllLoseFocuse()
    {
        foreach (var v in fields)
        {
            v.Focused = false;
        }
    }
    void Awake()
    {
        fields.Add(this);
        // The placeholder shows until the first edit, while the buffer stays empty so text returns
        // "".
        label.text = place_holder;
        str = new System.Text.StringBuilder();
        GetComponent<tk2dUIItem>().OnClick += OnClick;
        Focused = false;
    }
    void OnDestroy()
    {
        fields.Remove(this);
    }
    void OnDisable()
    {
        Focused = false;
    }
    void Update()
    {
        if (Application.isMobilePlatform)
        {
            if (touch != null)
            {
                // Keyboard text is filtered and written back, so the keyboard also shows the
                // filtered string.
                if (touch.active && !touch.text.Equals(text))
                {
                    text = reg.Match(touch.text).Value;
                    touch.text = text;
                }
                if (touch.done)
                {
                    touch = null;
                    text = reg.Match(text).Value;
                }
            }
        }
        else if (Focused)
        {
            if (Input.GetKey(KeyCode.LeftControl) && Input.GetKeyDown(KeyCode.V))
            {
                text = GUIUtility.systemCopyBuffer;
            }
            else
            {
                if (Input.GetKey(KeyCode.Backspace))
                {
                    // Holding backspace removes one character every fifth frame instead of every
                    // frame.
                    if (Time.frameCount % 5 == 0 && str.Length > 0)
                    {
                        str.Remove(str.Length - 1, 1);
                        text = str.ToString();
                    }
                }
                else if (Input.anyKeyDown)
                {
                    string s = reg.Match(Input.inputString).Value;
                    // Room left under the cap; typed input is cut to fit, e.g. maxLength 16 with
                    // 14 characters keeps only 2 more.
                    int max = maxLength - str.Length;
                    if (max > 0)
                    {
                        if (s.Length > max)
                        {
                            s = s.Substring(0, max);
                        }
                        str.Append(s);
                        text = str.ToString();
                    }
                }
            }
        }
    }
    void OnClick()
    {
        if (Application.isMobilePlatform)
        {
            touch = TouchScreenKeyboard.Open(text);
            Focused = true;
        }
        else
        {
            // On desktop, every other field is unfocused first; the mobile branch only focuses
            // this one.
            AllLoseFocuse();
            Focused = true;
        }
    }
    public void LoseFocus()
    {
        if (Focused)
            Focused = false;
    }
}
