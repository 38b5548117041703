using System;

namespace ALTEVEL
{
	public class UnifiedRequest
	{
		public static UnifiedRequest Instance { get; set; }
		public SagaRequest.Options Options { get; set; }
		public bool OverrideSendMode { get; set; }
		public bool SendAsDev { get; set; }
		public void AppendInputField(InputParam key, object value) { }
		public void AppendRequest(params RequestMode[] modes) { }
		public void OnComplete(System.Action<DBOutput> onComplete) { }
		public void Send(System.Action<DBOutput> onFinished) { }
	}
}
