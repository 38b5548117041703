namespace Saga.Common
{
	public enum BattleMode { PVE, PVA, PVP }
}
