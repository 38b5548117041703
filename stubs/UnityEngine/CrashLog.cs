// Stand-in for Unity's crash reporting (UnityEngine.CrashLog.CrashReporting): keeps what Init is given for the host to read;
// reports nothing; not Unity's code.
namespace UnityEngine.CrashLog
{
	public static class CrashReporting
	{
		public static string LastProductToken { get; private set; }
		public static string LastAppVersion { get; private set; }
		public static string LastUserMetadata { get; private set; }

		public static void Init(string crashReportingProductToken, string appVersion, string userMetadata)
		{
			LastProductToken = crashReportingProductToken;
			LastAppVersion = appVersion;
			LastUserMetadata = userMetadata;
		}
	}
}
