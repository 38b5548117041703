using System;
using SimpleJSON;
using ALTEVEL;
using Saga.Database;
using com.shephertz.app42.paas.sdk.csharp;

// A call of a custom code function of the game's server: start() raises OnRequestStarted and send()s it;
// its answer is kept and read by receive() on the main thread, then OnRequestFinished is raised.
public class SagaRequest : App42CallBack
{
	/// <summary>
	/// Bits combined with |; UnifiedRequest clears single bits with &amp;= ~.
	/// </summary>
	[Flags]
	public enum Options
	{
		Resend = 1,
		EncryptDataIfNotInUnityCloudBuild = 2
	}

	public enum Status
	{
		NONE,
		RUNNING,
		SUCCESS,
		FAILED
	}

	/// <summary>
	/// Set only in OnSuccess; it is null if the answer is not a JSONClass.
	/// </summary>
	JSONClass result;

	public Status status { get; private set; }

	public event RequestFinishedDelegate OnRequestFinished;
	public event RequestStartedDelegate OnRequestStarted;

	public void start()
	{
		// Status is set before OnRequestStarted runs, so handlers see RUNNING.
		status = Status.RUNNING;
		if (OnRequestStarted != null)
			OnRequestStarted(this);
		send();
	}

	/// <summary>
	/// Subclasses override this to make the call; start() runs it after OnRequestStarted.
	/// </summary>
	public virtual void send()
	{
	}

	/// <summary>
	/// Runs on the main thread after a success, before OnRequestFinished; the answer is readable
	/// here.
	/// </summary>
	public virtual void receive()
	{
	}

	protected void RunJavaCode(string functionName, JSONClass args, SagaRequest callback)
	{
		App42Cloud.codeService.RunJavaCode(functionName, args, callback);
	}

	/// <summary>
	/// Reads the stored answer, so it is only meaningful after OnSuccess.
	/// </summary>
	protected T deserializeCodeResult<T>()
	{
		return (T)DbBase.FromNode(result, typeof(T));
	}

	/// <summary>
	/// The SDK's callback thread changes nothing itself; all state and handlers are queued to the
	/// main thread.
	/// </summary>
	void App42CallBack.OnSuccess(object response)
	{
		UnifiedRequestBehaviour.Instance.RunOnMainThread(() => {
			result = response as JSONClass;
			status = Status.SUCCESS;
			receive();
			finish();
		});
	}

	/// <summary>
	/// The exception is dropped; handlers only see status FAILED.
	/// </summary>
	void App42CallBack.OnException(Exception exception)
	{
		UnifiedRequestBehaviour.Instance.RunOnMainThread(() => {
			status = Status.FAILED;
			finish();
		});
	}

	void finish()
	{
		if (OnRequestFinished != null)
			OnRequestFinished(this);
	}
}
