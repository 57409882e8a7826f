using System.Collections.Generic;

/// <summary>
/// Holds the scene's single instances, each registered by itself in its Awake
/// </summary>
public static class ServiceLocator
{
    public static GameUIController s_GameUI;
    public static PlayerController s_Player;
    public static GameController s_GameController;
    public static LevelController s_LevelController;
    public static List<EnemySoldier> s_SoldiersPool = new List<EnemySoldier>();
}
