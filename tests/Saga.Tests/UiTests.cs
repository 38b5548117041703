/*
 * Exercises single game components without the shop or a server reply: behaviour tree state
 * switching, device state results, text colour following a Selectable, the id-to-control
 * collection, digit sprites and a rect that fills its parent. The constructor resets the engine
 * before each test. Each test builds its objects directly and calls Engine.Tick wherever the
 * component acts on a frame rather than on the call.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Globalization;
using Ai;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Saga.Tests
{
	// Small components driven through the engine stand-in.
	public class UiTests
	{
		/// <summary>
		/// The inactive text colour; the Color comparisons check every channel.
		/// </summary>
		static readonly Color Grey = new Color(0.5f, 0.5f, 0.5f, 1f);

		public UiTests()
		{
			Engine.Reset();
		}

		static GameObject Child(GameObject parent, string name)
		{
			GameObject go = new GameObject(name);
			go.transform.parent = parent.transform;
			return go;
		}

		[Fact]
		public void BehaviourTreeDisablesStatesEntersDefaultAndChanges()
		{
			GameObject root = new GameObject("ai");
			// The root stays inactive until defaultState is set; after one frame only the default
			// state is enabled.
			root.SetActive(false);
			BehaviourState idle = Child(root, "idle").AddComponent<BehaviourState>();
			BehaviourState attack = Child(root, "attack").AddComponent<BehaviourState>();
			BehaviourTree tree = root.AddComponent<BehaviourTree>();
			tree.defaultState = idle;
			root.SetActive(true);
			Engine.Tick(0.1f);
			Assert.True(idle.enabled);
			Assert.False(attack.enabled);

			tree.changeState(attack);
			Assert.False(idle.enabled);
			Assert.True(attack.enabled);

			// Disabling the tree disables the current state. Enabling it again re-enters the
			// default idle, not the last state attack.
			tree.enabled = false;
			Assert.False(attack.enabled);
			tree.enabled = true;
			Assert.True(idle.enabled);
		}

		[Fact]
		public void DevicesChangeStateAndAreBusyUntilFinished()
		{
			ToggleDevice toggle = new GameObject("lever").AddComponent<ToggleDevice>();
			UseDevice button = new GameObject("button").AddComponent<UseDevice>();
			Device plain = new GameObject("plain").AddComponent<Device>();
			Engine.Tick(0.1f);
			// Before any use, the toggle reports Toggle, the UseDevice Use, and the base Device
			// Inactive.
			Assert.Equal(DeviceResult.Toggle, toggle.canSetState(DeviceState.Enabled));
			Assert.Equal(DeviceResult.Use, button.canSetState(DeviceState.Enabled));
			Assert.Equal(DeviceResult.Inactive, plain.canSetState(DeviceState.Enabled));

			// After use the toggle is Enabled but Busy until setStateImmediate completes the
			// change; a second use then sets Disabled with isDisabling true.
			toggle.use();
			Assert.Equal(DeviceState.Enabled, toggle.state);
			Assert.Equal(DeviceResult.Busy, toggle.canSetState(DeviceState.Disabled));
			toggle.setStateImmediate(DeviceState.Enabled);
			Assert.Equal(DeviceResult.Toggle, toggle.canSetState(DeviceState.Disabled));
			toggle.use();
			Assert.Equal(DeviceState.Disabled, toggle.state);
			Assert.True(toggle.isDisabling);

			// The button ends Enabled with isEnabling false after use, completion and a second
			// use.
			button.use();
			button.setStateImmediate(DeviceState.Enabled);
			button.use();
			Assert.Equal(DeviceState.Enabled, button.state);
			Assert.False(button.isEnabling);
		}

		[Fact]
		public void TextColourFollowsInteractable()
		{
			GameObject go = new GameObject("button");
			go.SetActive(false);
			InteractableTextColorChanger changer = go.AddComponent<InteractableTextColorChanger>();
			changer.selectable = go.GetComponent<Selectable>();
			changer.textToChange = Child(go, "label").AddComponent<Text>();
			changer.colorNormal = Color.white;
			changer.colorInactive = Grey;
			changer.selectable.interactable = false;
			// The colour is applied on activation, before any frame.
			go.SetActive(true);
			Assert.Equal(Grey, changer.textToChange.color);

			// Later changes of interactable show only after the next frame.
			changer.selectable.interactable = true;
			Engine.Tick(0.1f);
			Assert.Equal(Color.white, changer.textToChange.color);
			changer.selectable.interactable = false;
			Engine.Tick(0.1f);
			Assert.Equal(Grey, changer.textToChange.color);
		}

		[Fact]
		public void ControlCollectionFindsAddsReplacesAndLogsMissing()
		{
			UIControlCollection ui = new GameObject("ui").AddComponent<UIControlCollection>();
			ui.controlsIds = new List<string>();
			ui.controlsRefs = new List<Selectable>();
			Selectable ok = new GameObject("ok").AddComponent<Selectable>();
			Selectable other = new GameObject("other").AddComponent<Selectable>();
			ui.addControlWithId("ok", ok);
			Assert.Same(ok, ui.findControlById("ok"));
			// Adding an existing id replaces its reference and keeps a single id entry.
			ui.addControlWithId("ok", other);
			Assert.Same(other, ui.findControlById("ok"));
			Assert.Single(ui.controlsIds);
			Assert.Null(ui.findControlById("cancel"));

			ui.setControlState("ok", false, false);
			Assert.False(other.interactable);
			Assert.False(other.gameObject.activeSelf);

			// Console output is captured for the not-found message and restored in finally, even
			// if the call throws.
			TextWriter console = Console.Out;
			StringWriter log = new StringWriter();
			Console.SetOut(log);
			try
			{
				ui.setControlState("cancel", true, true);
			}
			finally
			{
				Console.SetOut(console);
			}
			Assert.Contains("UI ELEMENT cancel NOT FOUND!", log.ToString());
		}

		[Fact]
		public void UITextDrawsDigitsAndDotsAsSprites()
		{
			UIText text = new GameObject("score").AddComponent<UIText>();
			// Index 0 to 9 are digits and 10 is the dot: "12.5x" gives sprites 1, 2, 10 and 5, the
			// x is dropped, and four children remain.
			text.sprites = new Sprite[11];
			for (int i = 0; i < 11; i++)
				text.sprites[i] = new Sprite();
			text.color = Color.red;
			text.setValue("12.5x");
			Transform t = text.transform;
			Assert.Equal(4, t.childCount);
			Sprite[] expected = { text.sprites[1], text.sprites[2], text.sprites[10], text.sprites[5] };
			for (int i = 0; i < 4; i++)
			{
				Image image = t.GetChild(i).GetComponent<Image>();
				Assert.Same(expected[i], image.sprite);
				Assert.Equal(Color.red, image.color);
			}

			Transform first = t.GetChild(0);
			// Setting the same string keeps the existing child objects.
			text.setValue("12.5x");
			Assert.Same(first, t.GetChild(0));
			// After the integer 7 and a frame, one child remains with sprite 7.
			text.setValue(7);
			Engine.Tick(0f);
			Assert.Equal(1, t.childCount);
			Assert.Same(text.sprites[7], t.GetChild(0).GetComponent<Image>().sprite);

			// With a comma separator, 1.5f becomes "1,5", and child 1 still gets sprite 10, so the
			// comma is drawn as the dot. The culture is restored at once so later code is not
			// affected.
			CultureInfo.CurrentCulture = new CultureInfo("") { NumberFormat = { NumberDecimalSeparator = "," } };
			text.setValue(1.5f);
			CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
			Engine.Tick(0f);
			Assert.Same(text.sprites[10], t.GetChild(1).GetComponent<Image>().sprite);
		}

		[Fact]
		public void EnlargeInParentRectFillsItsParentOnEnable()
		{
			GameObject go = new GameObject("panel");
			RectTransform rect = go.AddComponent<RectTransform>();
			rect.sizeDelta = new Vector2(100, 50);
			rect.anchoredPosition = new Vector2(3, 4);
			rect.localScale = new Vector3(2, 2, 2);
			// Adding the component zeroes sizeDelta and anchoredPosition and sets the scale to (1,
			// 1, 0); re-enabling it applies this again.
			EnlargeInParentRect enlarge = go.AddComponent<EnlargeInParentRect>();
			Assert.Equal(Vector2.zero, rect.sizeDelta);
			Assert.Equal(Vector2.zero, rect.anchoredPosition);
			Assert.Equal(new Vector3(1, 1, 0), rect.localScale);

			rect.sizeDelta = new Vector2(10, 10);
			enlarge.enabled = false;
			enlarge.enabled = true;
			Assert.Equal(Vector2.zero, rect.sizeDelta);
		}
	}
}
