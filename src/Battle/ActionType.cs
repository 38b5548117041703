// What an effect did to the unit it is on.
public enum ActionType { DAMAGE, HEAL, BUFF, DEBUFF }
