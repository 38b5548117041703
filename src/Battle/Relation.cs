// The side of a unit: the player's (FRIENDLY) or the other (ENEMY).
public enum Relation { None, FRIENDLY, ENEMY }
