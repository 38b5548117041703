public enum ActionType { DAMAGE }
