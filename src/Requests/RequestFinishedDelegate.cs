/// <summary>
/// Signature for handlers told that a SagaRequest has finished, whether it succeeded or failed.
/// </summary>
public delegate void RequestFinishedDelegate(SagaRequest request);
