/*
 * Tests the Saga scene and data flowgraph nodes and the components that host graphs or drive the
 * login. Node tests add nodes to the shared graph with Add, count an output's signals with On,
 * which hangs a Hits counter on it, and feed constant inputs through Data nodes with Feed, then
 * trigger a node with SyncFrom and advance time with Frames. No scene really loads: the
 * constructor points Engine.SceneLoader at the asked list, so assertions read which scene names
 * were requested and in what order. Login writes one UnifiedRequest answer into a temp folder and
 * lets SceneLogin run for some frames, and Dispose undoes the folder setting, Social.localUser and
 * the folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using flowgraph;
using flowgraph.nodes.common;
using flowgraph.nodes.data;
using flowgraph.nodes.saga.ae;
using flowgraph.nodes.saga.animation;
using flowgraph.nodes.saga.data;
using flowgraph.nodes.saga.scene;
using flowgraph.nodes.saga.tutorial;
using flowgraph.nodes.saga.ui;
using flowgraph.nodes.unity;
using UnityEngine;
using UnityEngine.CrashLog;
using UnityEngine.SocialPlatforms;
using com.shephertz.app42.paas.sdk.csharp.customcode;
using Xunit;

namespace Saga.Tests
{
	// Counts the signals it gets.
	[FlowgraphInput("Sync", AnchorType.Default)]
	public class Hits : Node
	{
		/// <summary>
		/// Only counts; unlike Probe it keeps no input value.
		/// </summary>
		public int count;

		public void Sync()
		{
			count++;
		}
	}

	// A Google account that is signed in.
	class SignedIn : ILocalUser
	{
		/// <summary>
		/// Always authenticated with a fixed id, which the mobile login test expects to be stored
		/// as the Google user id.
		/// </summary>
		public bool authenticated
		{
			get { return true; }
		}

		public string id
		{
			get { return "g-42"; }
		}

		public void Authenticate(Action<bool> callback)
		{
			// Reports success before returning.
			callback(true);
		}
	}

	public class SceneTests : IDisposable
	{
		readonly Graph graph = new Graph();
		readonly List<string> asked = new List<string>();
		/// <summary>
		/// Captured before any test replaces it, so Dispose can put it back; Social.localUser is
		/// static and would otherwise carry the signed-in user into later tests.
		/// </summary>
		readonly ILocalUser signedOut = Social.localUser;
		/// <summary>
		/// Set only by Login; null when the test never logged in, which Dispose checks before
		/// deleting.
		/// </summary>
		string server;

		public SceneTests()
		{
			Engine.Reset();
			// Scene loads are only recorded, so tests assert on the names asked for.
			Engine.SceneLoader = name => asked.Add(name);
			PlayerInfo.sharedInstance.Load();
		}

		public void Dispose()
		{
			CustomCodeService.StandInFolder = null;
			Social.localUser = signedOut;
			if (server != null)
			{
				Directory.Delete(server, true);
			}
		}

		// The server answers every request with the given parts (' for "): 44 server info, 45 balance, 43 register, 58 login.
		void Login(string answer, int frames = 20)
		{
			server = Directory.CreateTempSubdirectory().FullName;
			// Quotes are written as ' in the tests and turned into " here; a \' inside an answer
			// becomes \" and so stays escaped inside a JSON string.
			File.WriteAllText(Path.Combine(server, "UnifiedRequest.json"), "{" + answer.Replace('\'', '"') + "}");
			CustomCodeService.StandInFolder = server;
			// Adding SceneLogin starts the login; the frames, 20 of 0.1 by default, give it time
			// to send, receive and act.
			new GameObject("SceneLogin").AddComponent<SceneLogin>();
			Frames(frames);
		}

		static string Info(int rev)
		{
			// Server time is one hour before local now, so the register test expects a time
			// difference of about 60 minutes. With major 1 and minor 2, rev 3 gives the app
			// version 1.2.3 seen in the login test, and rev 4 makes login treat the build as
			// older.
			return "'44': { 'major': 1, 'minor': 2, 'rev': " + rev + ", 'date': '" + DateTime.Now.AddHours(-1).ToString("s") + "' }, ";
		}

		T Add<T>(T node) where T : Node
		{
			return graph.addNode(node);
		}

		Hits On(Node node, string output)
		{
			Hits hits = graph.addNode(new Hits());
			graph.connect(node, output, hits, "Sync");
			return hits;
		}

		void Feed(Node node, string input, object value)
		{
			// Adds a separate Data node per call and wires its Value output to the named input.
			graph.connect(graph.addNode(new Data { value = value }), "Value", node, input);
		}

		static void Frames(int count, float dt = 0.1f)
		{
			for (int i = 0; i < count; i++)
			{
				Engine.Tick(dt);
			}
		}

		[Fact]
		public void DeleteCurrentQuestRemovesTheUserPref()
		{
			// The node must remove the stored quest key and still pass its signal on.
			UserPrefs.SetStringWithKey(UserPrefsKey.CURRENT_QUEST, "q3");
			AEDeleteCurrentQuest node = Add(new AEDeleteCurrentQuest());
			Hits after = On(node, "Sync");
			node.SyncFrom("Sync");
			Assert.False(UserPrefs.HasKey(UserPrefsKey.CURRENT_QUEST));
			Assert.Equal(1, after.count);
		}

		[Fact]
		public void FadeScreenFadesTheOverlayThenFinishes()
		{
			// The overlay carries the name FadeScreen finds when faderName is left unset; the
			// second node's faderName names no object, so it must finish at once.
			GameObject overlay = new GameObject("Image-Overlay-Scene");
			CanvasGroup group = overlay.AddComponent<CanvasGroup>();
			overlay.AddComponent<FadeScreenAnimation>();
			FadeScreen fade = Add(new FadeScreen { from = 0, to = 1, time = 0.5f });
			Hits done = On(fade, "OnFinished");
			fade.SyncFrom("Sync");
			// From 0 to 1 in 0.5: after 0.2 alpha is partway, after 0.6 it is 1 and OnFinished has
			// fired once.
			Frames(2);
			Assert.InRange(group.alpha, 0.1f, 0.9f);
			Assert.Equal(0, done.count);
			Frames(4);
			Assert.Equal(1f, group.alpha);
			Assert.Equal(1, done.count);
			Assert.False(fade.isRunning);

			FadeScreen noOverlay = Add(new FadeScreen { faderName = "missing" });
			Hits atOnce = On(noOverlay, "OnFinished");
			noOverlay.SyncFrom("Sync");
			Assert.Equal(1, atOnce.count);
		}

		[Fact]
		public void DataNodesSavePlayerInfoAndReadItBack()
		{
			SetUserId setUser = Add(new SetUserId());
			Feed(setUser, "userId", "user-1");
			SetPlayerId setPlayer = Add(new SetPlayerId());
			Feed(setPlayer, "playerId", "player-7");
			Hits saved = On(setPlayer, "Sync");
			setUser.SyncFrom("Sync");
			setPlayer.SyncFrom("Sync");
			Assert.Equal(1, saved.count);

			// The in-memory ids are blanked so the getters must return what the setters saved
			// rather than these fields; userName is stored directly in PlayerPrefs.
			PlayerInfo.sharedInstance.userId = "";
			PlayerInfo.sharedInstance.playerId = "";
			PlayerPrefs.SetString("userName", "hero");
			GetUser getUser = Add(new GetUser());
			getUser.SyncFrom("Sync");
			Assert.Equal("user-1", getUser.getValue("userId"));
			Assert.Equal("hero", getUser.getValue("userName"));

			GetUserId getUserId = Add(new GetUserId());
			GetPlayerId getPlayerId = Add(new GetPlayerId());
			GetSavedPassword getSaved = Add(new GetSavedPassword());
			GetUserEx getUserEx = Add(new GetUserEx());
			Hits found = On(getUserId, "OnSuccess");
			graph.connect(getPlayerId, "OnSuccess", found, "Sync");
			graph.connect(getSaved, "OnSuccess", found, "Sync");
			graph.connect(getUserEx, "OnOldUser", found, "Sync");
			// GetUserEx signals OnOldUser because a user name is stored, so all four nodes signal
			// the same counter once.
			foreach (Node n in new Node[] { getUserId, getPlayerId, getSaved, getUserEx })
			{
				n.SyncFrom("Sync");
			}
			Assert.Equal(4, found.count);
			Assert.Equal("user-1", getUserId.getValue("userId"));
			Assert.Equal("player-7", getPlayerId.getValue("playerId"));
			Assert.Equal("player-7", getSaved.getValue("playerId"));
			Assert.Equal("hero", getUserEx.getValue("userName"));

			ServerInfo info = new ServerInfo();
			SetOrUpdateServerInfo setInfo = Add(new SetOrUpdateServerInfo());
			Feed(setInfo, "serverInfo", info);
			Hits after = On(setInfo, "Sync");
			setInfo.SyncFrom("Sync");
			Assert.Same(info, PlayerInfo.sharedInstance.clientInfo.serverInfo);
			Assert.Equal(1, after.count);
		}

		[Fact]
		public void WithoutSavedUserGetUserExGivesANewUserOnTheDeviceName()
		{
			// With nothing saved, GetUserEx must signal OnNewUser and give the device identifier
			// as userName; SetUserId and SetPlayerId with no inputs leave nothing to read, so both
			// getters signal OnFailed.
			GetUserEx getUserEx = Add(new GetUserEx());
			Hits newUser = On(getUserEx, "OnNewUser");
			GetUserId getUserId = Add(new GetUserId());
			GetPlayerId getPlayerId = Add(new GetPlayerId());
			Hits failed = On(getUserId, "OnFailed");
			graph.connect(getPlayerId, "OnFailed", failed, "Sync");
			getUserEx.SyncFrom("Sync");
			Add(new SetUserId()).SyncFrom("Sync");
			Add(new SetPlayerId()).SyncFrom("Sync");
			getUserId.SyncFrom("Sync");
			getPlayerId.SyncFrom("Sync");
			Assert.Equal(1, newUser.count);
			Assert.Equal(SystemInfo.deviceUniqueIdentifier, getUserEx.getValue("userName"));
			Assert.Equal(2, failed.count);
		}

		[Fact]
		public void ChangeSceneChangeSceneExAndCutsceneAskTheSceneManager()
		{
			// With async off the scene is asked for at once; the default ChangeScene asks only on
			// the next frame.
			Add(new ChangeScene { sceneId = ESceneIDs.Map, async = false }).SyncFrom("Sync");
			Assert.Equal(new[] { "Map" }, asked);
			Add(new ChangeScene { sceneId = ESceneIDs.Battle }).SyncFrom("Sync");
			Assert.Single(asked);
			Frames(1);
			Assert.Equal(new[] { "Map", "Battle" }, asked);

			GameObject movie = null;
			// This loader also unloads the current scene and, for the cutscene, builds the movie
			// object and a SceneCutscene, as a real load would.
			Engine.SceneLoader = name =>
			{
				asked.Add(name);
				Engine.UnloadScene();
				if (name == SceneIDs.Cutscene)
				{
					movie = new GameObject("intro-movie");
					new GameObject("Cutscene").AddComponent<SceneCutscene>();
				}
			};
			Cutscene cutscene = Add(new Cutscene { cutsceneName = "intro-movie", nextSceneId = ESceneIDs.Map });
			Feed(cutscene, "data", "next-data");
			cutscene.SyncFrom("Sync");
			Frames(1);
			SceneCutscene.SceneCutsceneData data = (SceneCutscene.SceneCutsceneData)SceneManager.sharedManager.sceneData;
			Assert.Equal("Cutscene", asked[2]);
			Assert.Equal("intro-movie", data.cutsceneName);
			Assert.Equal("Map", data.nextSceneName);
			// The cutscene waits while its movie object is active; once it is deactivated, it goes
			// on to Map and hands over the data fed to the Cutscene node.
			Frames(5);
			Assert.Equal(3, asked.Count);
			movie.SetActive(false);
			Frames(2);
			Assert.Equal("Map", asked[3]);
			Assert.Equal("next-data", SceneManager.sharedManager.sceneData);

			Add(new ChangeSceneEx { sceneId = ESceneIDs.Map }).SyncFrom("Sync");
			Frames(1);
			Assert.Equal("Map", asked[4]);
		}

		[Fact]
		public void UnknownSceneIdsSignalSceneNotFound()
		{
			// An id with no named enum value: both nodes must signal OnSceneNotFound and ask for
			// no scene.
			ChangeScene change = Add(new ChangeScene { sceneId = (ESceneIDs)99 });
			Cutscene cutscene = Add(new Cutscene { nextSceneId = (ESceneIDs)99 });
			Hits notFound = On(change, "OnSceneNotFound");
			graph.connect(cutscene, "OnSceneNotFound", notFound, "Sync");
			change.SyncFrom("Sync");
			cutscene.SyncFrom("Sync");
			Frames(2);
			Assert.Equal(2, notFound.count);
			Assert.Empty(asked);
		}

		[Fact]
		public void ChangeSceneExTutorialGoesBackToTheSceneTheLoginLeftElseToItsOwn()
		{
			ChangeSceneExTutorial node = Add(new ChangeSceneExTutorial { sceneId = ESceneIDs.Battle, async = false });
			Feed(node, "sceneData", "tutorial");
			// The first sync, made while Login is current, must go back to Map with map-data; the
			// second, made from Map, goes to the node's own Battle with the fed data.
			SceneManager.sharedManager.changeScene(SceneIDs.Map, "map-data");
			SceneManager.sharedManager.changeScene(SceneIDs.Login);
			node.SyncFrom("Sync");
			Assert.Equal("Map", asked[2]);
			Assert.Equal("map-data", SceneManager.sharedManager.sceneData);
			node.SyncFrom("Sync");
			Assert.Equal("Battle", asked[3]);
			Assert.Equal("tutorial", SceneManager.sharedManager.sceneData);
		}

		[Fact]
		public void CheckTutorialStateTellsWhetherTheStepIsInItsRange()
		{
			// The range includes to: SHOW_SKILL_EVENT counts as active and COMPLETED as inactive.
			CheckTutorialState check = Add(new CheckTutorialState { from = TutorialStep.FIRST_BATTLE, to = TutorialStep.SHOW_SKILL_EVENT });
			Hits active = On(check, "OnActive");
			Hits inactive = On(check, "OnInactive");
			TutorialManager.Instance.CurrentStep = TutorialStep.SHOW_SKILL_EVENT;
			check.SyncFrom("Sync");
			TutorialManager.Instance.CurrentStep = TutorialStep.COMPLETED;
			check.SyncFrom("Sync");
			Assert.Equal(1, active.count);
			Assert.Equal(1, inactive.count);
		}

		[Fact]
		public void SetLoadingProgressMovesTheLoadingBar()
		{
			// Showing with ratio 0.5 moves the bar gradually, partway after 0.2 and at 0.5 after
			// 0.7; hiding with ratio 1 must set 1 at once and deactivate the bar.
			UILoadingBar bar = new GameObject("LoadingBar").AddComponent<UILoadingBar>();
			Add(new SetLoadingProgress { show = true, newRatio = 0.5f }).SyncFrom("Sync");
			Frames(2);
			Assert.InRange(bar.value, 0.1f, 0.3f);
			Frames(5);
			Assert.Equal(0.5f, bar.value, 3);
			Add(new SetLoadingProgress { hide = true, newRatio = 1 }).SyncFrom("Sync");
			Assert.Equal(1f, bar.value);
			Assert.False(bar.gameObject.activeSelf);
		}

		[Fact]
		public void SceneIntroFadesItsFramesInTurnThenAsksForLogin()
		{
			// One second per frame, sampled every 0.25: the last sample with only the first frame
			// shown must come before the first with only the second shown, both must be hidden at
			// the end, and Login is then asked for.
			SceneIntro intro = new GameObject("SceneIntro").AddComponent<SceneIntro>();
			intro.timePerFrame = 1;
			intro.frames = new[] { new GameObject("a").AddComponent<CanvasGroup>(), new GameObject("b").AddComponent<CanvasGroup>() };
			intro.frames[0].alpha = intro.frames[1].alpha = 0;
			List<string> seen = new List<string>();
			for (int i = 0; i < 20 && asked.Count == 0; i++)
			{
				Engine.Tick(0.25f);
				seen.Add(Math.Round(intro.frames[0].alpha, 2) + "/" + Math.Round(intro.frames[1].alpha, 2));
			}
			Assert.True(seen.LastIndexOf("1/0") < seen.IndexOf("0/1"));
			Assert.Equal("0/0", seen[seen.Count - 1]);
			Assert.Equal(new[] { "Login" }, asked);
		}

		[Fact]
		public void LoginSceneStartsItsGraphLoadsThePlayerAndStartsCrashReporting()
		{
			PlayerPrefs.SetString("userId", "user-9");
			// The scene's own graph must start within three frames, load the saved userId, and
			// pass version 1.2.3 and that user id to crash reporting.
			LoginScene scene = new GameObject("LoginScene").AddComponent<LoginScene>();
			GetUserId getUserId = scene.graph.addNode(new GetUserId());
			Hits started = scene.graph.addNode(new Hits());
			scene.graph.connect(scene.graph.addNode(new Start()), "Sync", getUserId, "Sync");
			scene.graph.connect(getUserId, "OnSuccess", started, "Sync");
			Frames(3);
			Assert.Equal(1, started.count);
			Assert.Equal("user-9", (string)PlayerInfo.sharedInstance.userId);
			Assert.Equal("1.2.3", CrashReporting.LastAppVersion);
			Assert.Equal("user-9", CrashReporting.LastUserMetadata);
		}

		[Fact]
		public void ComponentListenerGetsTheEventsOfItsFlowgraphScene()
		{
			// Each event wired from the listener (enable, disable, pause, resume, quit) must fire
			// exactly once over the steps below.
			FlowgraphScene scene = new GameObject("Scene").AddComponent<FlowgraphScene>();
			ComponentListener listener = scene.graph.addNode(new ComponentListener());
			Dictionary<string, Hits> events = new Dictionary<string, Hits>();
			foreach (string e in new[] { "OnEnable", "OnDisable", "OnQuit", "OnPause", "OnResume" })
			{
				events[e] = scene.graph.addNode(new Hits());
				scene.graph.connect(listener, e, events[e], "Sync");
			}
			Frames(2);
			scene.gameObject.SetActive(false);
			scene.gameObject.SetActive(true);
			Engine.Pause(true);
			Engine.Pause(false);
			Engine.Quit();
			foreach (Hits hits in events.Values)
			{
				Assert.Equal(1, hits.count);
			}
		}

		[Fact]
		public void SceneLoginRegistersANewPlayerOnDesktopThenGoesToTheMap()
		{
			// '45' holds a JSON string, so the balance arrives as text, parses to a list whose
			// first id is stamina and is saved as given; the register answer supplies the pid, uid
			// and name stored in PlayerPrefs.
			Login(Info(3) + "'45': '{\\'data\\': [{\\'id\\': \\'stamina\\'}]}', '43': { 'pid': 'p-1', 'uid': 'u-1', 'name': 'Hero' }");
			Assert.Equal(new[] { "Map" }, asked);
			Assert.InRange(PlayerInfo.timeDifference.TotalMinutes, 59, 61);
			Assert.Equal("stamina", (string)BalanceFile.Instance.Data[0]["id"]);
			Assert.Contains("stamina", PlayerPrefs.GetString("balance"));
			Assert.Equal("p-1", PlayerPrefs.GetString("playerId"));
			Assert.Equal("u-1", PlayerPrefs.GetString("userId"));
			Assert.Equal("Hero", PlayerPrefs.GetString("userName"));
		}

		[Fact]
		public void SceneLoginTakesAValidPlayerStraightToTheMap()
		{
			// A saved playerId skips registration: only modes 44 and 45 are sent and the other pid
			// in the answer is not stored.
			PlayerPrefs.SetString("playerId", "p-5");
			Login(Info(3) + "'43': { 'pid': 'other' }");
			Assert.Equal(new[] { "Map" }, asked);
			Assert.Equal("p-5", PlayerPrefs.GetString("playerId"));
			Assert.Equal("[44,45]", CustomCodeService.LastRequest("UnifiedRequest")["input"]["mode"].ToString());
		}

		[Fact]
		public void SceneLoginStopsWhenTheBuildIsOlderOrTheServerInfoIsMissing()
		{
			// rev 4 stops the login with updateRequired; hiding with mode None must leave the
			// loading screen at alpha 1.
			Login(Info(4));
			Assert.Empty(asked);
			Assert.True(LoadingScreen.Instance.updateRequired);
			LoadingScreen.Instance.Hide(LoadingScreen.Mode.None, LoadingScreen.TransitionMode.Instant);
			Assert.Equal(1f, LoadingScreen.Instance.alpha);

			// Second run without server info in the answer: nothing loads, updateRequired stays
			// false and no playerId is saved.
			Engine.Reset();
			Engine.SceneLoader = name => asked.Add(name);
			Directory.Delete(server, true);
			Login("'43': { 'pid': 'p-1' }");
			Assert.Empty(asked);
			Assert.False(LoadingScreen.Instance.updateRequired);
			Assert.False(PlayerPrefs.HasKey("playerId"));
		}

		[Fact]
		public void SceneLoginOnMobileBindsTheGoogleAccountLogsInAndOverridesThePlayer()
		{
			// On Android with a signed-in account the login sends only mode 58, stores the
			// returned name, copies the dup values into user prefs and keeps the account id; Map
			// is asked for only after the result popup is hidden.
			Application.platform = RuntimePlatform.Android;
			Social.localUser = new SignedIn();
			PlayerPrefs.SetString("playerId", "p-1");
			GameObject popup = new GameObject("LoginResultPopup");
			popup.AddComponent<AEPopup>();
			LoginResultPopup result = popup.AddComponent<LoginResultPopup>();
			Login(Info(3) + "'58': { 'pid': 'p-1', 'name': 'Hero', 'new': false, 'dup': '{\\'CURRENT_QUEST\\': \\'q2\\'}' }");
			Assert.Equal("[58]", CustomCodeService.LastRequest("UnifiedRequest")["input"]["mode"].ToString());
			Assert.Equal("Hero", PlayerPrefs.GetString("userName"));
			Assert.Equal("q2", UserPrefs.GetStringByKey(UserPrefsKey.CURRENT_QUEST));
			Assert.Equal("g-42", UserPrefs.GetStringByKey(UserPrefsKey.key_google_user_id));
			Assert.True(R.InputEnabled);
			Assert.True(result.pop.Visible);
			Assert.Empty(asked);
			result.pop.Hide();
			Frames(10);
			Assert.Equal(new[] { "Map" }, asked);
		}
	}
}
