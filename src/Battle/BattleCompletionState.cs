// How the player's battle ended.
public enum BattleCompletionState { WON, LOST, LEFT }
