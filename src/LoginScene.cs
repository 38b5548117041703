/*
 * On init, loads saved player info and starts crash reporting with the build version and the user
 * id. An invalid user id is sent as an empty string.
 */
using UnityEngine;
using UnityEngine.CrashLog;

public class LoginScene : FlowgraphScene
{
	private const string crashLogProductToken = "YOUR_CRASHLOG_PRODUCT_TOKEN";

	public override void init()
	{
		base.init();

		PlayerInfo.sharedInstance.Load();
		var userId = PlayerInfo.sharedInstance.userId;
		CrashReporting.Init(crashLogProductToken, PlayerInfo.sharedInstance.BuildVersion, userId.IsValid() ? userId.ToString() : string.Empty);
	}
}
