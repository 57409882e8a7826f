/// <summary>
/// The states a soldier can be in; the radar picks one colour for each.
/// </summary>
public enum SoldierState { PATROL, ALERT, ATTACK, DEAD }
