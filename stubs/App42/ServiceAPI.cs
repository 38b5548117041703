// Stands in for the App42 SDK's ServiceAPI: the entry point that builds service objects.
using com.shephertz.app42.paas.sdk.csharp.customcode;

namespace com.shephertz.app42.paas.sdk.csharp
{
	public class ServiceAPI
	{
		public ServiceAPI(string apiKey, string secretKey)
		{
			ApiKey = apiKey;
			SecretKey = secretKey;
		}

		public string ApiKey { get; private set; }

		public string SecretKey { get; private set; }

		public CustomCodeService BuildCustomCodeService()
		{
			return new CustomCodeService(ApiKey, SecretKey);
		}
	}
}
