using System;
using System.Collections;
using System.Collections.Generic;
using SimpleJSON;
using UnityEngine;
using Saga.Database;

namespace ALTEVEL
{
	// Gathers request modes and input fields into one DBInput and sends them together to the server's
	// "UnifiedRequest" function; its answer, a DBOutput, goes to the callbacks on the main thread.
	// A failed request is sent again after a while while Options has Resend, else dropped.
	public class UnifiedRequest
	{
		/// <summary>
		/// Restored after every Send, whatever the caller set.
		/// </summary>
		const SagaRequest.Options DefaultOptions = SagaRequest.Options.Resend | SagaRequest.Options.EncryptDataIfNotInUnityCloudBuild;
		/// <summary>
		/// Seconds between a failed send and its retry.
		/// </summary>
		const float ResendDelay = 2f;

		static UnifiedRequest instance;

		DBInput input;
		List<Action<DBOutput>> callbacks = new List<Action<DBOutput>>();

		UnifiedRequest()
		{
			Options = DefaultOptions;
		}

		public static UnifiedRequest Instance
		{
			get
			{
				if (instance == null)
					instance = new UnifiedRequest();
				return instance;
			}
		}

		// For the next Send only.
		public SagaRequest.Options Options { get; set; }

		// When set, SendAsDev picks the server's dev function.
		public bool OverrideSendMode { get; set; }

		public bool SendAsDev { get; set; }

		DBInput Input
		{
			get
			{
				if (input == null)
					input = new DBInput();
				return input;
			}
		}

		/// <summary>
		/// Every mode goes under the Requests key, as its number in text.
		/// </summary>
		public void AppendRequest(params RequestMode[] modes)
		{
			foreach (RequestMode mode in modes)
				Input[InputParam.Requests] = ((int)mode).ToString();
		}

		public void AppendInputField(InputParam key, object value)
		{
			Input[key] = value;
		}

		// Called with the answer of the next Send, which also carries the modes appended so far.
		public void OnComplete(Action<DBOutput> onComplete)
		{
			callbacks.Add(onComplete);
		}

		/// <summary>
		/// The old callback list goes to send and is replaced, not cleared, because a retry still
		/// needs it.
		/// </summary>
		public void Send(Action<DBOutput> onFinished)
		{
			callbacks.Add(onFinished);
			// The dev function is used only when both flags are set.
			string function = OverrideSendMode && SendAsDev ? "UnifiedRequestDev" : "UnifiedRequest";
			send(function, Input, (Options & SagaRequest.Options.Resend) != 0, callbacks);
			// Input, callbacks and Options are reset so the next request starts empty.
			input = null;
			callbacks = new List<Action<DBOutput>>();
			Options = DefaultOptions;
		}

		void send(string function, DBInput sent, bool resend, List<Action<DBOutput>> toCall)
		{
			JSONClass body = new JSONClass();
			body.Add("input", sent.ToJSON);
			new App42Handler(function, body, response => {
				// On success every callback gets the same DBOutput, in the order added; on failure
				// without Resend none is called.
				if (response.Success)
				{
					DBOutput output = (DBOutput)DbBase.FromNode(response.data, typeof(DBOutput));
					foreach (Action<DBOutput> callback in toCall)
						callback(output);
				}
				else if (resend)
					UnifiedRequestBehaviour.Instance.StartCoroutine(sendLater(function, sent, toCall));
			}, sent.ModesAsString).Send();
		}

		IEnumerator sendLater(string function, DBInput sent, List<Action<DBOutput>> toCall)
		{
			yield return new WaitForSeconds(ResendDelay);
			send(function, sent, true, toCall);
		}
	}
}
