// Stands in for the App42 SDK's App42CallBack: what an asynchronous App42 call answers to.
using System;

namespace com.shephertz.app42.paas.sdk.csharp
{
	public interface App42CallBack
	{
		void OnSuccess(object response);

		void OnException(Exception exception);
	}
}
