/*
 * Runs one App42 custom-code call and hands its outcome to a caller's delegate as an
 * App42Response. The constructor stores the code name, JSON input, completion delegate and
 * analytics label, and Send then either dispatches through a lazily built shared CustomCodeService
 * or, with no internet, builds an App42Exception and fails at once. The SDK callbacks OnSuccess
 * and OnException park their payload in instance fields and queue _OnSuccess or _OnException on
 * the main thread. There each outcome is logged to analytics before the delegate is invoked.
 * compressText is false as declared and nothing here changes it, so the packing and unpacking
 * steps are skipped.
 */
using System;
using SimpleJSON;
using UnityEngine;
using com.shephertz.app42.paas.sdk.csharp;

namespace ALTEVEL
{
	public class App42Handler : App42CallBack
	{
		/// <summary>
		/// Shared by every handler: created on first access through API and reused afterwards.
		/// </summary>
		static ServiceAPI _api;
		static com.shephertz.app42.paas.sdk.csharp.customcode.CustomCodeService _codeService;
		private string customCodeName;
		private JSONClass inputData;
		private voidApp42Response del_OnRequestFinished;
		string requestName;
		
		static bool compressText=false;
		
		static ServiceAPI API {
			get {
				if (_api == null)
					_api = new ServiceAPI ("YOUR_APP42_API_KEY", "YOUR_APP42_SECRET_KEY");
				return _api;
			}
		}
		
		/// <summary>
		/// Built from API on first use and then reused, so every Send goes through one service
		/// instance.
		/// </summary>
		static com.shephertz.app42.paas.sdk.csharp.customcode.CustomCodeService CodeService {
			get {
				if (_codeService == null)
					_codeService = API.BuildCustomCodeService ();
				return _codeService;
			}
		}
		
		public App42Handler (string customCodeName, JSONClass data, voidApp42Response del_OnRequestFinished, string requestName)
		{
			Debug.LogFormat (">>>App42Handler>>> Send [{0}] : {1}", customCodeName, data.ToString ());
			this.customCodeName = customCodeName;
			this.inputData = data;
			this.del_OnRequestFinished = del_OnRequestFinished;
			this.requestName = requestName;
		}
		
		public void Send ()
		{
			// Packing runs before dispatch because the packed string replaces the "input" object
			// in the same JSON that is sent.
			if (compressText) {
				string input = inputData ["input"].AsObject.ToString ();

				inputData ["input"] = TextCompressor.PackString (input);
			}

			// With no internet, _OnException runs directly on the calling thread rather than being
			// queued through RunOnMainThread; the fabricated exception carries 1000 as both app
			// and HTTP code.
			if (R.HasInternet) {
				// Dispatch time in milliseconds, used by OnSuccess and OnException to log the
				// round-trip time.
				time = Utils.Miliseconds;
				CodeService.RunJavaCode (customCodeName, inputData, this);
			} else {
				ex = new App42Exception ("No Net!", 1000, 1000);
				_OnException ();
			}
		}

		long time;

		/// <summary>
		/// response and ex carry the callback payload from the SDK callback to the main-thread
		/// handlers, so each handler instance should serve only one request.
		/// </summary>
		object response;

		Exception ex;
		
		// Overrides from App42CallBack and is called if Response is successful
		public void OnSuccess (object response)
		{
			long t = Utils.Miliseconds;

			this.response = response;

			UnifiedRequestBehaviour.Instance.RunOnMainThread (_OnSuccess);
			Debug.LogFormat ("Response Received! Receive {0}ms, Process {1}ms ", Utils.Miliseconds - time, Utils.Miliseconds - t);
		}
		
		// Overrides from App42CallBack and is called if Response is unsuccessful
		public void OnException (Exception ex)
		{
			long t = Utils.Miliseconds;
			this.ex = ex;
			UnifiedRequestBehaviour.Instance.RunOnMainThread (_OnException);
			Debug.LogFormat ("Response Failed! Receive {0}ms, Process {1}ms ", Utils.Miliseconds - time, Utils.Miliseconds - t);
		}

		void _OnSuccess ()
		{
			GoogleAnaliticsComponent.Instance.LogEvent ("cloud", "succeded", requestName);

			JSONClass result = response as JSONClass;

			if (compressText) {
				Utils.print ("OnResponse packed : " + result);
				// When packing is on, the reply is a packed string, so it is unpacked and parsed
				// back into a JSONClass before being used as the result.
				result = JSON.Parse (TextCompressor.UnPackString (result)).AsObject;
			}

			Debug.LogFormat (">>>App42Handler>>> OnSuccess : {0}", result.ToString ());
			del_OnRequestFinished.Invoke (new App42Response (true, result, null));
		}

		void _OnException ()
		{
			App42Exception result = ex as App42Exception;
			
			Debug.LogFormat (">>>App42Handler>>>  OnException appErrorCode : {0}, httpErrorCode {1}, Error : {2}", result.GetAppErrorCode (), result.GetHttpErrorCode (), result.Message);


			// The failure label joins the request name with both codes; for example, requestName
			// "login" on the no-internet path gives "login_1000_1000".
			GoogleAnaliticsComponent.Instance.LogEvent ("cloud", "failed", requestName + "_" + result.GetAppErrorCode () + "_" + result.GetHttpErrorCode ());
			
			del_OnRequestFinished.Invoke (new App42Response (false, null, result));
		}
	}

	/// <summary>
	/// The result handed to the delegate: on success, data holds the reply and exception is null;
	/// on failure, data is null and exception holds the error.
	/// </summary>
	public class App42Response
	{
		public bool Success{ get; private set; }

		public App42Exception exception;

		public JSONClass data;

		public App42Response (bool success, JSONClass data, App42Exception exception)
		{
			Success = success;
			this.data = data;
			this.exception = exception;
		}
	}
}
