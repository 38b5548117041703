/*
 * Covers the network layer: App42Handler, UnifiedRequest with its modes, input fields and resends,
 * the RequestDungeonPopupInfo request and its JSON result types, and the RunCode, WaitForInternet
 * and InternetMonitor pieces that react to answers and to reachability. Each test gets its own
 * temp folder as CustomCodeService.StandInFolder; Answer writes function.json there, and a
 * function with no file fails with HTTP error 404. App42Handler and UnifiedRequest deliver answers
 * on a later Engine.Tick, not inside Send, so tests check that nothing has arrived yet before
 * ticking. Dispose clears the folder setting, deletes the folder and resets the engine.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using ALTEVEL;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.customcode;
using flowgraph;
using flowgraph.nodes.cloud;
using flowgraph.nodes.common;
using flowgraph.nodes.data;
using Saga.Common;
using SimpleJSON;
using UnityEngine;
using Xunit;

namespace Saga.Tests
{
	// Requests go to the App42 stand-in, which answers from the files each test writes into its own folder.
	public class NetworkTests : IDisposable
	{
		/// <summary>
		/// The Guid keeps the folders of different test instances apart.
		/// </summary>
		readonly string folder = Path.Combine(Path.GetTempPath(), "saga_net_" + Guid.NewGuid().ToString("N"));
		readonly Graph graph = new Graph();

		public NetworkTests()
		{
			Engine.Reset();
			Directory.CreateDirectory(folder);
			CustomCodeService.StandInFolder = folder;
		}

		public void Dispose()
		{
			CustomCodeService.StandInFolder = null;
			// Recursive delete, since the tests leave answer files inside.
			Directory.Delete(folder, true);
			Engine.Reset();
		}

		void Answer(string function, string json)
		{
			File.WriteAllText(Path.Combine(folder, function + ".json"), json);
		}

		[Fact]
		public void App42HandlerAnswersOnTheMainThread()
		{
			Answer("echo", "{\"ok\":true,\"n\":3}");
			App42Response got = null;
			JSONClass body = new JSONClass();
			body.Add("input", new JSONClass());
			new App42Handler("echo", body, r => got = r, "test").Send();

			// The callback has not run inside Send; the tick delivers it with the parsed data.
			Assert.Null(got);
			Engine.Tick(0.1f);
			Assert.True(got.Success);
			Assert.Equal(3, got.data["n"].AsInt);
			Assert.NotNull(CustomCodeService.LastRequest("echo")["input"].AsObject);
		}

		[Fact]
		public void App42HandlerFailsWithNoAnswerOrNoInternet()
		{
			App42Response got = null;
			// No answer file for this function: the response fails with null data and HTTP error
			// 404.
			new App42Handler("missing", new JSONClass(), r => got = r, "test").Send();
			Engine.Tick(0.1f);
			Assert.False(got.Success);
			Assert.Null(got.data);
			Assert.Equal(404, got.exception.GetHttpErrorCode());

			Answer("offline", "{}");
			// Unreachable network: the handler must fail at once, without a tick, with the app
			// error code checked below, and send nothing, so LastRequest stays null although an
			// answer file exists.
			Application.internetReachability = NetworkReachability.NotReachable;
			new App42Handler("offline", new JSONClass(), r => got = r, "test").Send();
			Assert.False(got.Success);
			Assert.Equal(1000, got.exception.GetAppErrorCode());
			Assert.Null(CustomCodeService.LastRequest("offline"));
		}

		[Fact]
		public void UnifiedRequestSendsModesAndParamsAndReadsTheAnswerByMode()
		{
			Answer("UnifiedRequest", "{\"44\":{\"major\":1,\"minor\":2,\"rev\":3,\"date\":\"2020-01-02T03:04:05Z\"},"
				+ "\"45\":{\"data\":[1,2]},\"43\":{\"pid\":\"p1\",\"uid\":\"u1\",\"name\":\"Ann\"},\"10\":{},"
				+ "\"33\":{\"mercs\":[{\"uid\":\"m1\",\"tier\":2,\"price\":5,\"name\":\"Bob\"}],\"timeLeft\":9000000000},"
				+ "\"34\":[{\"cid\":\"m1\",\"uid\":\"x9\"}]}");
			ItemIDCountList bought = new ItemIDCountList();
			bought.Add(new ItemIDCount("m1", 0, true));
			DBOutput saved = null, got = null;

			// Two batches are queued: MercenariesSave with BuyUnits and its own OnComplete, then
			// ServerInfo and Register with player fields. Send joins them into one request whose
			// mode lists the codes in append order, [34,44,43], and maps PlayerID to pid,
			// PlayerReset to preset and BuyUnits to bunits.
			UnifiedRequest.Instance.AppendRequest(RequestMode.MercenariesSave);
			UnifiedRequest.Instance.AppendInputField(InputParam.BuyUnits, bought);
			UnifiedRequest.Instance.OnComplete(data => saved = data);
			UnifiedRequest.Instance.AppendRequest(RequestMode.ServerInfo, RequestMode.Register);
			UnifiedRequest.Instance.AppendInputField(InputParam.PlayerID, "p1");
			UnifiedRequest.Instance.AppendInputField(InputParam.PlayerReset, true);
			UnifiedRequest.Instance.Send(data => got = data);

			JSONNode input = CustomCodeService.LastRequest("UnifiedRequest")["input"];
			Assert.Equal("[34,44,43]", input["mode"].ToString());
			Assert.Equal("p1", (string)input["pid"]);
			Assert.True(input["preset"].AsBool);
			Assert.Equal("[{\"id\":\"m1\",\"count\":0,\"max\":true}]", input["bunits"].ToString());
			Assert.Null(got);

			Engine.Tick(0.1f);
			// The OnComplete callback and the Send callback get the same DBOutput object.
			Assert.Same(got, saved);
			Assert.Equal(new DateTime(2020, 1, 2, 3, 4, 5, DateTimeKind.Utc), got.ServerInfoResponse.serverDate);
			Assert.Equal(3, got.ServerInfoResponse.revision);
			Assert.Equal(2, JSON.Parse(got.Balance)["data"].AsArray.Count);
			Assert.Equal("Ann", got.Register.UserName);
			Assert.NotNull(got.NotifyBattle);
			Assert.Equal(Tier.Two, got.Mercenaries.mercenaries[0].Tier);
			Assert.Equal(5, got.Mercenaries.mercenaries[0].unitPrice);
			// 9000000000 is above the int range (2147483647), so timeLeft must be read as a long.
			Assert.Equal(9000000000L, got.Mercenaries.timeLeft);
			Assert.Equal("x9", got.SavedMercs[0].uniqueID);
			// keys the answer does not hold stay empty
			Assert.Null(got.Login);
			Assert.Null(got.GemPacks);

			// the next request starts afresh
			UnifiedRequest.Instance.AppendRequest(RequestMode.Login);
			// Only Login's code goes out and pid is absent, so fields from the earlier Send did
			// not carry over.
			UnifiedRequest.Instance.Send(data => { });
			input = CustomCodeService.LastRequest("UnifiedRequest")["input"];
			Assert.Equal("[58]", input["mode"].ToString());
			Assert.True(input["pid"] == null);
		}

		[Fact]
		public void UnifiedRequestIsResentUntilAnsweredUnlessResendIsOff()
		{
			DBOutput got = null, dropped = null;
			// Offline from the start, so neither request can be answered yet.
			Application.internetReachability = NetworkReachability.NotReachable;
			UnifiedRequest.Instance.AppendRequest(RequestMode.ServerInfo);
			UnifiedRequest.Instance.Send(data => got = data);
			UnifiedRequest.Instance.AppendRequest(RequestMode.GemPacks);
			// Resend is cleared before the second Send: the first request must be retried until
			// answered while the second, failing offline, is never delivered.
			UnifiedRequest.Instance.Options &= ~SagaRequest.Options.Resend;
			UnifiedRequest.Instance.Send(data => dropped = data);

			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			// 30 ticks of 0.1 online with no answer file leave the first request unanswered; once
			// the file exists, the next 30 ticks deliver majorVersion 4.
			for (int i = 0; i < 30; i++)
				Engine.Tick(0.1f);
			Assert.Null(got);

			Answer("UnifiedRequest", "{\"44\":{\"major\":4}}");
			for (int i = 0; i < 30; i++)
				Engine.Tick(0.1f);
			Assert.Equal(4, got.ServerInfoResponse.majorVersion);
			Assert.Null(dropped);
		}

		[Fact]
		public void DungeonPopupInfoRequestSendsIdsAndReadsItsResult()
		{
			Answer("requestDungeonPopupInfo", "{\"desc\":\"Cave\",\"floors\":3,\"status\":2,\"exp\":1.5,"
				+ "\"rewards\":[{\"id\":\"r1\",\"iid\":\"itm_gems\",\"count\":2,\"type\":1,\"currency\":{\"type\":\"Gems\",\"count\":5}}],"
				+ "\"cols\":[{\"iid\":\"c1\",\"rarity\":3,\"type\":2}]}");
			List<string> events = new List<string>();
			// New sends at once and calls the start callback before returning; the finish callback
			// comes on the tick with status SUCCESS.
			RequestDungeonPopupInfo request = RequestDungeonPopupInfo.New("p1", "q1", r => events.Add("finished " + r.status), r => events.Add("started"));

			JSONNode sent = CustomCodeService.LastRequest("requestDungeonPopupInfo");
			// The request body holds only pid and qid.
			Assert.Equal("{\"pid\":\"p1\",\"qid\":\"q1\"}", sent.ToString());
			Assert.Equal(new[] { "started" }, events);
			Engine.Tick(0.1f);
			Assert.Equal(new[] { "started", "finished SUCCESS" }, events);

			RequestDungeonPopupInfo.RequestDungeonPopupInfoResult result = request.Result;
			Assert.Equal("Cave", result.desc);
			Assert.Equal(3, result.totalFloors);
			Assert.Equal(1.5f, result.exp);
			// As asserted here, status 2 in the answer reads as Completed, rarity 3 as Epic and
			// reward type 1 as Currency.
			Assert.Equal(QuestStatus.Completed, result.status);
			Assert.Equal(CurrencyType.Gems, result.rewards[0].currency.currencyType);
			Assert.Equal(5, result.rewards[0].currency.count);
			Assert.Equal(RewardItemType.Currency, result.rewards[0].itemType);
			Assert.Equal("c1", (string)result.collections[0].itemId);
			Assert.Equal(Rarity.Epic, result.collections[0].rarity);
			// missing keys keep what the constructor made
			Assert.Empty(result.persistentActions);
			Assert.Null(result.npc);

			// written back, the result reads the same
			JSONClass json = result.ToJSON;
			Assert.Equal(3, json["floors"].AsInt);
			// Round trip through the result type's TypeConverter: building a result from its own
			// JSON must give identical JSON text.
			var again = (RequestDungeonPopupInfo.RequestDungeonPopupInfoResult)TypeDescriptor.GetConverter(result.GetType()).ConvertFrom(json);
			Assert.Equal(json.ToString(), again.ToJSON.ToString());
			// Shared_Unique_IDList must convert from and back to JSON with its cid and uid keys
			// unchanged.
			var ids = (Shared_Unique_IDList)TypeDescriptor.GetConverter(typeof(Shared_Unique_IDList)).ConvertFrom(JSON.Parse("[{\"cid\":\"a\",\"uid\":\"b\"}]"));
			Assert.Equal("[{\"cid\":\"a\",\"uid\":\"b\"}]", TypeDescriptor.GetConverter(ids.GetType()).ConvertTo(ids, typeof(JSONNode)).ToString());
		}

		[Fact]
		public void DungeonPopupInfoRequestFailsWithNoAnswer()
		{
			SagaRequest.Status status = SagaRequest.Status.NONE;
			// No answer file: after the tick the finish callback reports FAILED and Result stays
			// null.
			RequestDungeonPopupInfo request = RequestDungeonPopupInfo.New("p1", "q1", r => status = r.status);
			Engine.Tick(0.1f);
			Assert.Equal(SagaRequest.Status.FAILED, status);
			Assert.Null(request.Result);
		}

		[Fact]
		public void RunCodeSignalsSuccessWithTheAnswerOrFailure()
		{
			Answer("hello", "{\"greeting\":\"hi\"}");
			// The json input becomes the request body, checked below as who; the function nothing
			// has no answer file, so that node must fail.
			RunCode ok = graph.Started(new RunCode { Function = "hello" });
			graph.connect(graph.addNode(new StringMy { value = "{\"who\":\"me\"}" }), "Value", ok, "json");
			Probe okDone = graph.After(ok, "OnSuccess");
			Probe okFailed = graph.After(ok, "OnFailed");
			RunCode bad = graph.Started(new RunCode { Function = "nothing" });
			Probe badFailed = graph.After(bad, "OnFailed");

			graph.startGraph("Sync");
			// Both RunCode nodes signal within startGraph, without any tick.
			Assert.Single(okDone.seen);
			Assert.Empty(okFailed.seen);
			Assert.Equal("hi", (string)((JSONClass)ok.getValue("Result"))["greeting"]);
			Assert.Equal("me", (string)CustomCodeService.LastRequest("hello")["who"]);
			Assert.Single(badFailed.seen);
		}

		[Fact]
		public void RunCodeFailsWhenNoAnswerComesInTime()
		{
			// Not under a Start; node.start() begins the wait. Progress is elapsed time over
			// timeout, 1.5 / 2 = 0.75, and by 2.5 it has failed.
			RunCode node = graph.addNode(new RunCode { Function = "slow", ConnectionTimeout = 2f });
			Probe failed = graph.After(node, "OnFailed");
			graph.startGraph("Sync");
			node.start();
			graph.update(1.5f);
			Assert.Empty(failed.seen);
			Assert.Equal(0.75f, node.GetProgress());
			graph.update(1f);
			Assert.Single(failed.seen);
			// A success arriving after the timeout must be ignored: Result stays null.
			node.OnSuccess(new JSONClass());
			Assert.Null(node.getValue("Result"));
		}

		[Fact]
		public void WaitForInternetSignalsOnceOnline()
		{
			// Started while offline, so updates must not signal until reachability returns.
			Application.internetReachability = NetworkReachability.NotReachable;
			WaitForInternet wait = graph.Started(new WaitForInternet());
			Probe online = graph.After(wait, "OnHaveInternet");
			graph.startGraph("Sync");
			graph.update(1f);
			Assert.Empty(online.seen);
			Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
			// Two updates pass once back online, and OnHaveInternet must have fired once, not once
			// per update.
			graph.update(1f);
			graph.update(1f);
			Assert.Single(online.seen);
		}

		[Fact]
		public void InternetMonitorFadesItsOverlayInWhileOffline()
		{
			GameObject go = new GameObject("monitor");
			CanvasGroup overlay = go.AddComponent<CanvasGroup>();
			overlay.alpha = 0f;
			InternetMonitor monitor = go.AddComponent<InternetMonitor>();
			monitor.canvasGroup = overlay;
			monitor.fadeSpeed = 1f;
			// While reachable the overlay stays at 0.
			Engine.Tick(0.25f);
			Assert.Equal(0f, overlay.alpha);

			// With fadeSpeed 1, half a second offline must leave alpha partway, between 0.2 and
			// 0.8; two more seconds bring it to 1, and eight ticks back online bring it to 0.
			Application.internetReachability = NetworkReachability.NotReachable;
			Engine.Tick(0.25f);
			Engine.Tick(0.25f);
			Assert.InRange(overlay.alpha, 0.2f, 0.8f);
			for (int i = 0; i < 8; i++)
				Engine.Tick(0.25f);
			Assert.Equal(1f, overlay.alpha);

			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			for (int i = 0; i < 8; i++)
				Engine.Tick(0.25f);
			Assert.Equal(0f, overlay.alpha);

			// The monitor of a scene loaded while offline is told so.
			Application.internetReachability = NetworkReachability.NotReachable;
			Engine.Tick(0.25f);
			// A monitor created after going offline, with its own overlay at 0, must start fading
			// in within two ticks.
			monitor = new GameObject("next").AddComponent<InternetMonitor>();
			monitor.canvasGroup = monitor.gameObject.AddComponent<CanvasGroup>();
			monitor.canvasGroup.alpha = 0f;
			Engine.Tick(0.25f);
			Engine.Tick(0.25f);
			Assert.True(monitor.canvasGroup.alpha > 0f);
		}
	}
}
