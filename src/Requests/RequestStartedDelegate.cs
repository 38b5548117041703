/// <summary>
/// Signature for handlers that SagaRequest.start calls once the request is running, before it is
/// sent.
/// </summary>
public delegate void RequestStartedDelegate(SagaRequest request);
