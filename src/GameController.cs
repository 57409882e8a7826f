using UnityEngine;

/// <summary>
/// Runs the level: counts its time and living soldiers and ends it in a win or a loss
/// </summary>
public class GameController : MonoBehaviour
{
    public bool m_OnPause;
    public float m_LevelTime;
    public int m_SoldiersAlive;
    private bool m_Over;

    private void Awake()
    {
        ServiceLocator.s_GameController = this;
    }

    private void Update()
    {
        if (m_Over)
            return;
        m_LevelTime += Time.deltaTime;
        m_SoldiersAlive = ServiceLocator.s_SoldiersPool.FindAll(s => s.m_State != SoldierState.DEAD).Count;
        // A level whose soldiers haven't spawned yet has an empty pool and isn't won.
        if (ServiceLocator.s_SoldiersPool.Count > 0 && m_SoldiersAlive == 0)
        {
            if (SceneController.s_CurrentLevel == SceneController.s_MaxReachedLevel)
                SceneController.s_MaxReachedLevel++;
            EndLevel();
            ServiceLocator.s_GameUI.ShowWinScreen();
        }
        else if (ServiceLocator.s_Player.m_Health <= 0f)
        {
            EndLevel();
            ServiceLocator.s_GameUI.ShowLooseScreen();
        }
    }

    private void EndLevel()
    {
        m_Over = true;
        // A reload still running would bring the fire button back after the GUI is disabled.
        ServiceLocator.s_Player.StopAllCoroutines();
        ServiceLocator.s_GameUI.DisableGUI();
    }
}
