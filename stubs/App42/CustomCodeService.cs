// Stands in for the App42 SDK's CustomCodeService (server-side custom code calls).
// The "server" is a folder of answer files: RunJavaCode(name, ...) answers with the
// JSON object in "<name>.json" of that folder.
using System;
using System.Collections.Generic;
using System.IO;
using SimpleJSON;

namespace com.shephertz.app42.paas.sdk.csharp.customcode
{
	public class CustomCodeService
	{
		public const string FolderVariable = "APP42_STANDIN";

		private static readonly Dictionary<string, JSONClass> lastRequests = new Dictionary<string, JSONClass>();
		private static readonly object sync = new object();

		public CustomCodeService(string apiKey, string secretKey)
		{
		}

		// Folder of answer files; when null the environment variable APP42_STANDIN names it.
		public static string StandInFolder { get; set; }

		public static string AnswerFolder
		{
			get { return StandInFolder ?? Environment.GetEnvironmentVariable(FolderVariable); }
		}

		// A copy of the last body sent to a function (null if none was sent).
		public static JSONClass LastRequest(string name)
		{
			lock (sync)
			{
				JSONClass r;
				return lastRequests.TryGetValue(name ?? "", out r) ? r : null;
			}
		}

		// Answers on the caller's thread: OnSuccess with the file's JSONClass (parsed anew
		// each call), or OnException with an App42Exception: 404 when there is no folder or
		// no file, 500 when the file cannot be read or holds no JSON object.
		public void RunJavaCode(string name, JSONClass jsonBody, App42CallBack callBack)
		{
			if (callBack == null)
			{
				throw new ArgumentNullException("callBack");
			}
			lock (sync)
			{
				lastRequests[name ?? ""] = jsonBody == null ? null : JSON.Parse(jsonBody.ToString()).AsObject;
			}

			string folder = AnswerFolder;
			if (string.IsNullOrEmpty(folder) || string.IsNullOrEmpty(name))
			{
				callBack.OnException(new App42Exception("custom code '" + name + "' not found: no answer folder (" + FolderVariable + ")", 404, 0));
				return;
			}
			string path = Path.Combine(folder, name + ".json");
			if (!File.Exists(path))
			{
				callBack.OnException(new App42Exception("custom code '" + name + "' not found: no file " + path, 404, 0));
				return;
			}

			JSONClass answer;
			try
			{
				answer = JSON.Parse(File.ReadAllText(path)).AsObject;
			}
			catch (Exception e)
			{
				callBack.OnException(new App42Exception("custom code '" + name + "': " + path + ": " + e.Message, 500, 0));
				return;
			}
			if (answer == null)
			{
				callBack.OnException(new App42Exception("custom code '" + name + "': " + path + " holds no JSON object", 500, 0));
				return;
			}
			callBack.OnSuccess(answer);
		}
	}
}
