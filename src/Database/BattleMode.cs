namespace Saga.Common
{
	// Player against the game's monsters, against another player's army run by the AI, against another player.
	public enum BattleMode { PVE, PVA, PVP }
}
