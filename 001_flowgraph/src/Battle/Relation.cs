public enum Relation { None, FRIENDLY, ENEMY }
