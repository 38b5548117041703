namespace Saga.Common
{
	// How long an action lasts: once, or until its target dies.
	public enum Duration { INSTANT, DIE }
}
