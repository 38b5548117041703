// Stand-in for the Unity engine (UnityEngine: Input, KeyCode, Screen, TouchScreenKeyboard, GUIUtility):
// state that the host sets; not Unity's code. Key and button presses last until the end of the next Engine.Tick.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Delete = 127, UpArrow = 273, DownArrow, RightArrow, LeftArrow,
		RightShift = 303, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		static readonly HashSet<int> buttons = new HashSet<int>(), buttonsDown = new HashSet<int>(), buttonsUp = new HashSet<int>();

		public static Vector3 mousePosition { get; set; }
		public static string inputString { get; set; } = "";
		public static int touchCount { get; set; }

		public static bool anyKeyDown
		{
			get { return down.Count > 0 || buttonsDown.Count > 0; }
		}

		// Host API: presses (true) or releases (false) a key.
		public static void SetKey(KeyCode key, bool pressed)
		{
			if (pressed ? held.Add(key) : held.Remove(key))
			{
				(pressed ? down : up).Add(key);
			}
		}

		// Host API: presses (true) or releases (false) a mouse button (0 left, 1 right, 2 middle).
		public static void SetMouseButton(int button, bool pressed)
		{
			if (pressed ? buttons.Add(button) : buttons.Remove(button))
			{
				(pressed ? buttonsDown : buttonsUp).Add(button);
			}
		}

		public static bool GetKey(KeyCode key)
		{
			return held.Contains(key);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return down.Contains(key);
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return up.Contains(key);
		}

		public static bool GetMouseButton(int button)
		{
			return buttons.Contains(button);
		}

		public static bool GetMouseButtonDown(int button)
		{
			return buttonsDown.Contains(button);
		}

		public static bool GetMouseButtonUp(int button)
		{
			return buttonsUp.Contains(button);
		}

		internal static void EndFrame()
		{
			down.Clear();
			up.Clear();
			buttonsDown.Clear();
			buttonsUp.Clear();
			inputString = "";
		}

		internal static void Reset()
		{
			EndFrame();
			held.Clear();
			buttons.Clear();
			mousePosition = Vector3.zero;
			touchCount = 0;
		}
	}

	public static class Screen
	{
		public static int width { get; set; } = 1024;
		public static int height { get; set; } = 768;
	}

	// Open gives a keyboard whose text, active and done the host sets (the last one opened is TouchScreenKeyboard.Opened).
	public class TouchScreenKeyboard
	{
		public string text { get; set; }
		public bool active { get; set; }
		public bool done { get; set; }

		public static TouchScreenKeyboard Opened { get; internal set; }

		public static TouchScreenKeyboard Open(string text)
		{
			Opened = new TouchScreenKeyboard { text = text, active = true };
			return Opened;
		}
	}

	public static class GUIUtility
	{
		public static string systemCopyBuffer { get; set; } = "";
	}
}
