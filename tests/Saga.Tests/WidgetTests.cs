/*
 * Drives the tk2d and TextMeshPro widgets through simulated mouse, keys and frames. The tests
 * cover a drop-down list, the text input field with desktop keys and a touch keyboard, the full
 * loading screen copied from a registered prefab, localized text views, popup navigation and the
 * page-snapping scroll pager. Helpers hold a press or key for a whole frame, because the widgets
 * read input during their frame update. The constructor resets the engine, so every test starts
 * with no objects, no input and no registered resources.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using Xunit;

namespace Saga.Tests
{
	// The widgets driven by the engine stand-in's frame loop, mouse and keys.
	public class WidgetTests
	{
		public WidgetTests()
		{
			Engine.Reset();
		}

		static void Tick(int frames)
		{
			// Frames of 0.05 s, so Tick(20) is one second.
			for (int i = 0; i < frames; i++)
				Engine.Tick(0.05f);
		}

		static void Click(float x, float y)
		{
			// Pressed for one frame and released for the next, so the widget sees both the down
			// and the up.
			Input.mousePosition = new Vector3(x, y, 0);
			Input.SetMouseButton(0, true);
			Tick(1);
			Input.SetMouseButton(0, false);
			Tick(1);
		}

		static void Type(KeyCode key, string text)
		{
			// The key and its text last for one frame; the key is released without a further
			// frame, so the next Type starts a fresh press.
			Input.SetKey(key, true);
			Input.inputString = text;
			Tick(1);
			Input.SetKey(key, false);
		}

		static AEPopup Popup(string id)
		{
			AEPopup pop = new GameObject(id).AddComponent<AEPopup>();
			pop.id = id;
			return pop;
		}

		// Camera at the origin: 10/768 world units a pixel, so world y -0.2 is screen y 368.6 and -0.75 is 326.4.
		[Fact]
		public void DropDownListUnfoldsPicksAndFolds()
		{
			GameObject cam = new GameObject("camera");
			// The camera stays inactive until the list's background, sample, sizes and callback
			// are set.
			cam.SetActive(false);
			cam.AddComponent<Camera>();
			GameObject list = new GameObject("list");
			list.transform.parent = cam.transform;
			list.AddComponent<BoxCollider2D>();
			AEDropDownList dd = list.AddComponent<AEDropDownList>();
			dd.background = list.AddComponent<tk2dSlicedSprite>();
			GameObject item = new GameObject("item");
			item.transform.parent = list.transform;
			dd.itemSample = item.AddComponent<TextMeshPro>();
			dd.size_pixels = new Vector2(200, 40);
			dd.margins_pixels = new Vector2(10, 5);
			List<int> changes = new List<int>();
			dd.del_OnSelectedIndexChanged = i => changes.Add(i);
			cam.SetActive(true);
			dd.SetItems(new[] { "a", "b", "c" });
			Assert.Equal("a", dd.itemSample.text);

			// A click on the folded list unfolds it into three rows, with the third showing "c"
			// and visible.
			Click(512, 368.6f);
			Assert.Equal(3, list.transform.childCount);
			Assert.Equal("c", list.transform.GetChild(2).GetComponent<TextMeshPro>().text);
			Assert.True(list.transform.GetChild(2).GetComponent<Renderer>().enabled);

			// A click on the third row picks index 2, fires the callback once, folds back to one
			// child and shows "c".
			Click(512, 326.4f);
			Assert.Equal(new[] { 2 }, changes);
			Assert.Equal(2, dd.SelectedIndex);
			Assert.Equal("c", dd.SelectedValue);
			Assert.Equal(1, list.transform.childCount);
			Assert.Equal("c", dd.itemSample.text);

			// A press outside folds it again and keeps the choice.
			Click(512, 368.6f);
			Click(10, 10);
			Assert.Equal(1, list.transform.childCount);
			Assert.Equal(2, dd.SelectedIndex);

			// With tk2d input turned off, a click does not unfold the list.
			tk2dUIManager.Instance.InputEnabled = false;
			Click(512, 368.6f);
			Assert.Equal(1, list.transform.childCount);
			tk2dUIManager.Instance.InputEnabled = true;

			// Opening keeps a selection that was set with the items.
			dd.SetItems(new[] { "a", "b", "c" }, 1);
			Click(512, 368.6f);
			Assert.Equal(1, dd.SelectedIndex);
			Click(10, 10);

			// Localized items go through the string table: "iap_lb_title" shows "Purchase".
			// Selecting the unknown id fires the callback with 1 and leaves the text null.
			dd.localized = true;
			dd.SetItems(new[] { "iap_lb_title", "nothing_here" }, 0);
			Assert.Equal("Purchase", dd.itemSample.text);
			dd.SelectedIndex = 1;
			Assert.Equal(new[] { 2, 1 }, changes);
			Assert.Null(dd.itemSample.text);
		}

		[Fact]
		public void InputFieldTakesFocusTypingBackspaceAndPaste()
		{
			AEInputField name = new GameObject("name").AddComponent<AEInputField>();
			AEInputField pass = new GameObject("pass").AddComponent<AEInputField>();
			List<string> focus = new List<string>(), texts = new List<string>();
			name.del_OnFocused = f => focus.Add("name " + f);
			pass.del_OnFocused = f => focus.Add("pass " + f);
			name.del_OnTextChange = s => texts.Add(s);
			// With maxLength 5, "he!" enters "he" without the "!", "llo world" is cut to "llo",
			// and "x" adds nothing.
			name.maxLength = 5;
			Assert.Equal("", name.text);
			Assert.Equal("Enter Text...", name.GetComponent<TextMeshPro>().text);
			// Setting the already empty text still fires del_OnTextChange, which gives the first
			// "" in texts.
			name.text = "";

			name.GetComponent<tk2dUIItem>().SimulateClick();
			Type(KeyCode.H, "he!");
			Type(KeyCode.L, "llo world");
			Type(KeyCode.X, "x");
			Assert.Equal("hello", name.text);
			Assert.Equal(new[] { "", "he", "hello" }, texts);

			// Holding Backspace for five frames, 0.25 s, removes only one character.
			Input.SetKey(KeyCode.Backspace, true);
			Tick(5);
			Input.SetKey(KeyCode.Backspace, false);
			Assert.Equal("hell", name.text);

			// The pasted text is trimmed and cut to 5 characters, and it replaces "hell" rather
			// than being appended.
			GUIUtility.systemCopyBuffer = "  pasted text ";
			Input.SetKey(KeyCode.LeftControl, true);
			Input.SetKey(KeyCode.V, true);
			Tick(1);
			Input.SetKey(KeyCode.LeftControl, false);
			Input.SetKey(KeyCode.V, false);
			Assert.Equal("paste", name.text);

			// Clicking the second field takes focus from the first, and typing goes only to the
			// focused field; a space is kept.
			pass.GetComponent<tk2dUIItem>().SimulateClick();
			Type(KeyCode.A, "a");
			Type(KeyCode.Space, " ");
			Type(KeyCode.B, "b");
			Assert.Equal(new[] { "name True", "name False", "pass True" }, focus);
			Assert.Equal("paste", name.text);
			Assert.Equal("a b", pass.text);
			// Deactivating the focused field reports the loss of focus.
			pass.gameObject.SetActive(false);
			Assert.Equal("pass False", focus[3]);
		}

		[Fact]
		public void InputFieldOnMobileReadsTheTouchKeyboard()
		{
			// On Android, a click opens a touch keyboard that starts empty. The field reads the
			// keyboard text each frame, drops the "!", and writes the filtered text back.
			// LoseFocus after done closes the keyboard.
			Application.platform = RuntimePlatform.Android;
			AEInputField field = new GameObject("name").AddComponent<AEInputField>();
			field.GetComponent<tk2dUIItem>().SimulateClick();
			TouchScreenKeyboard keyboard = TouchScreenKeyboard.Opened;
			Assert.Equal("", keyboard.text);
			keyboard.text = "Bob 1!";
			Tick(1);
			Assert.Equal("Bob 1", field.text);
			Assert.Equal("Bob 1", keyboard.text);
			keyboard.done = true;
			field.LoseFocus();
			Assert.False(keyboard.active);
		}

		// The prefab sits under an inactive holder, so only its copy wakes.
		[Fact]
		public void LoadingScreenIsMadeOnceAndShowsThroughItsPopup()
		{
			GameObject holder = new GameObject("prefabs");
			holder.SetActive(false);
			GameObject prefab = new GameObject("PopUp-FullLoading");
			prefab.transform.parent = holder.transform;
			prefab.AddComponent<AEPopup>().id = "loading";
			prefab.AddComponent<CanvasGroup>();
			prefab.AddComponent<AELoadingScreenFull>();
			Resources.Register("PopUp-FullLoading+Camera", prefab);

			// The first Instance copies the registered prefab, and later calls return the same
			// copy.
			AELoadingScreenFull screen = AELoadingScreenFull.Instance;
			Assert.Same(screen, AELoadingScreenFull.Instance);
			Assert.NotSame(prefab, screen.gameObject);
			Assert.False(screen.Pop.Visible);
			// The copy starts hidden, and ten frames later its object is inactive.
			Tick(10);
			Assert.False(screen.gameObject.activeSelf);

			screen.Show();
			Assert.True(screen.Pop.Visible);
			Tick(10);
			Assert.Equal(1f, screen.GetComponent<CanvasGroup>().alpha);
			Assert.Same(screen.Pop, AEPopup.GetPopUpByID("loading"));
			screen.Hide();
			Tick(10);
			Assert.False(screen.gameObject.activeSelf);

			// A further copy of the prefab is destroyed within one frame, and Instance still
			// returns the first screen.
			GameObject copy = Object.Instantiate(prefab);
			Tick(1);
			Assert.True(copy == null);
			Assert.Same(screen, AELoadingScreenFull.Instance);
		}

		[Fact]
		public void LocalizedTextViewShowsTheText()
		{
			GameObject go = new GameObject("title");
			// Inactive so the string id is set before the view wakes; the text is applied on
			// activation.
			go.SetActive(false);
			TextMeshPro mesh = go.AddComponent<TextMeshPro>();
			AELocalizedTextView view = go.AddComponent<AELocalizedTextView>();
			view.stringID = "iap_lb_title";
			go.SetActive(true);
			Assert.Equal("Purchase", mesh.text);
			Assert.Same(view, AELocalizedTextView.GetByStringID("iap_lb_title"));

			GameObject ui = new GameObject("missing");
			ui.SetActive(false);
			TextMeshProUGUI uiMesh = ui.AddComponent<TextMeshProUGUI>();
			ui.AddComponent<AELocalizedTextView>().stringID = "no_such_id";
			ui.SetActive(true);
			// An unknown id is shown wrapped in angle brackets.
			Assert.Equal("<no_such_id>", uiMesh.text);

			// Changing StringID moves the view's registration to the new id; destroying the object
			// removes it after a frame.
			view.StringID = "iap_lb_desc_get";
			Assert.Equal("Getting the store items...", view.Text);
			Assert.Null(AELocalizedTextView.GetByStringID("iap_lb_title"));
			Object.Destroy(go);
			Engine.Tick(0f);
			Assert.Null(AELocalizedTextView.GetByStringID("iap_lb_desc_get"));
		}

		[Fact]
		public void PopupNavigationPushesPullsAndClears()
		{
			AEPopup a = Popup("a"), b = Popup("b");
			// Both popups are hidden and given ten frames to finish before navigation starts.
			a.Hide();
			b.Hide();
			Tick(10);
			int willShow = 0;
			b.OnWillShow += () => willShow++;
			AEPopupNavigation nav = new AEPopupNavigation("test");
			nav.Push("a");
			Tick(10);
			Assert.True(a.gameObject.activeSelf);

			// Pushing b hides a at once, but b's OnWillShow and showing wait until a has finished
			// hiding over the frames.
			nav.Push("b");
			Assert.False(a.Visible);
			Assert.Equal(0, willShow);
			Tick(10);
			Assert.False(a.gameObject.activeSelf);
			Assert.True(b.Visible);
			Assert.Equal(1, willShow);
			Assert.Equal("b", nav.GetPopUpByIndex(1));

			// Pull hides the top popup and brings back the one below; Clear hides everything and
			// empties the stack.
			nav.Pull();
			Tick(10);
			Assert.False(b.gameObject.activeSelf);
			Assert.True(a.Visible);
			Assert.Null(nav.GetPopUpByIndex(1));

			nav.Clear();
			Tick(10);
			Assert.False(a.gameObject.activeSelf);
			Assert.Null(nav.GetPopUpByIndex(0));

			// Two pushes while the first popup still hides: each handler leaves once it has run.
			AEPopup c = Popup("c");
			nav.Push("a");
			Tick(10);
			nav.Push("b");
			nav.Push("c");
			Tick(10);
			Assert.True(c.Visible);
			nav.Clear();
			Tick(10);
			// Showing and hiding a again afterwards must not bring c back, so the earlier handlers
			// are gone.
			a.Show();
			Tick(10);
			a.Hide();
			Tick(10);
			Assert.False(c.Visible);
			AEPopupNavigation.ReleaseAll();
		}

		// 1024 x 768 screen, orthographic size 5: a page is 13.33 units wide, a pixel 10/768 units.
		[Fact]
		public void ScrollPagerDragsAndSnapsToPages()
		{
			GameObject go = new GameObject("pager");
			go.SetActive(false);
			AEScrollPager pager = go.AddComponent<AEScrollPager>();
			pager.XorYAxis = true;
			pager.pageSizeFitScreen = true;
			pager.pageCount = 3;
			List<int> pages = new List<int>();
			pager.del_OnChangePage = p => pages.Add(p);
			go.SetActive(true);
			Tick(1);

			// Dragging right on the first page stays at the origin.
			Input.mousePosition = new Vector3(500, 300, 0);
			Input.SetMouseButton(0, true);
			Tick(1);
			Input.mousePosition = new Vector3(700, 300, 0);
			Tick(1);
			Assert.Equal(0f, go.transform.localPosition.x);

			// The x change is measured from the last mouse position: 700 to 300 is 400 px, or 5.21
			// units. Input is off while the drag lasts.
			Input.mousePosition = new Vector3(300, 300, 0);
			Tick(1);
			Assert.Equal(400f * 10f / 768f, go.transform.localPosition.x, 3);
			Assert.False(tk2dUIManager.Instance.InputEnabled);
			Input.SetMouseButton(0, false);
			Tick(1);

			// While it moves between pages the mouse does nothing.
			float between = go.transform.localPosition.x;
			// A press made while the pager snaps is ignored: x keeps rising and after 20 frames
			// settles on page 1 at 13.33.
			Input.SetMouseButton(0, true);
			Input.mousePosition = new Vector3(900, 300, 0);
			Tick(1);
			Input.SetMouseButton(0, false);
			Tick(1);
			Assert.True(go.transform.localPosition.x > between);
			Tick(20);
			Assert.Equal(new[] { 1 }, pages);
			Assert.Equal(1, pager.currentPage);
			Assert.Equal(40f / 3f, go.transform.localPosition.x, 3);
			Assert.True(tk2dUIManager.Instance.InputEnabled);

			// A drag short of the threshold goes back to the same page.
			Input.SetMouseButton(0, true);
			Tick(1);
			// From 900 to 880 is only 20 px, so it returns to page 1 and reports 1 again.
			Input.mousePosition = new Vector3(880, 300, 0);
			Tick(1);
			Input.SetMouseButton(0, false);
			Tick(20);
			Assert.Equal(new[] { 1, 1 }, pages);
			Assert.Equal(40f / 3f, go.transform.localPosition.x, 3);

			// With false, the page is set without frames: page 2 is reported and x is 80/3, about
			// 26.67.
			pager.SetCurrentPage(2, false);
			Assert.Equal(new[] { 1, 1, 2 }, pages);
			Assert.Equal(80f / 3f, go.transform.localPosition.x, 3);
		}
	}
}
