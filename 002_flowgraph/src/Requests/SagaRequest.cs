using SimpleJSON;

public class SagaRequest
{
	public SagaRequest.Status status { get; set; }
	public event RequestFinishedDelegate OnRequestFinished;
	public event RequestStartedDelegate OnRequestStarted;
	protected void RunJavaCode(string functionName, JSONClass args, SagaRequest callback) { }
	protected T deserializeCodeResult<T>() { return default; }
	public virtual void receive() { }
	public virtual void send() { }
	public void start() { }
	[System.Flags]
	public enum Options { Resend = 1, EncryptDataIfNotInUnityCloudBuild = 2 }
	public enum Status { SUCCESS }
}
