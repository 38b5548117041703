public enum BattleCompletionState {  }
