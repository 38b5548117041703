namespace Saga.Common
{
	public enum Duration { DIE }
}
