using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.customcode;

// The game's App42 services (custom code of the game's server).
public static class App42Cloud
{
	static CustomCodeService _codeService;

	public static CustomCodeService codeService
	{
		get
		{
			// Built on first use and reused by every later caller.
			if (_codeService == null)
				_codeService = new ServiceAPI("YOUR_APP42_API_KEY", "YOUR_APP42_SECRET_KEY").BuildCustomCodeService();
			return _codeService;
		}
	}
}
