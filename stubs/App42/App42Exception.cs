// Stands in for the App42 SDK's App42Exception: a failed call with its HTTP and App42 error codes.
using System;

namespace com.shephertz.app42.paas.sdk.csharp
{
	public class App42Exception : Exception
	{
		private readonly int httpErrorCode;
		private readonly int appErrorCode;

		public App42Exception(string detailMessage, int httpErrorCode, int appErrorCode)
			: base(detailMessage)
		{
			this.httpErrorCode = httpErrorCode;
			this.appErrorCode = appErrorCode;
		}

		public int GetHttpErrorCode()
		{
			return httpErrorCode;
		}

		public int GetAppErrorCode()
		{
			return appErrorCode;
		}
	}
}
