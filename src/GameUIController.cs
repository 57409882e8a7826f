/*
 * Drives the in-game interface: its buttons call into the player, the game controller and the
 * scene controller, and the game calls back to switch the fire button and to show the pause, win
 * and loss screens. Awake registers this instance with the service locator and resets the time
 * scale. Start briefly turns on every overlay screen and hides it again one frame later. PauseGame
 * and UnpauseGame set Time.timeScale and the game controller's pause flag together, so the two
 * stay in step.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Controls the entire GUI and communicates with the main game
/// </summary>
public class GameUIController : MonoBehaviour
{
    [SerializeField]
    private GameObject m_Scope;
    [SerializeField]
    private GameObject m_ScopeMagnifier;
    [SerializeField]
    private GameObject m_FireButton;
    [SerializeField]
    private GameObject m_ReloadingLable;

    [SerializeField]
    private GameObject m_Aim;
    [SerializeField]
    private GameObject m_Radar;
    [SerializeField]
    private GameObject m_TouchTracker;

    [SerializeField]
    private GameObject m_PauseScreen;
    [SerializeField]
    private GameObject m_WinScreen;
    [SerializeField]
    private GameObject m_EndScreen;
    [SerializeField]
    private GameObject m_LooseScreen;

    [SerializeField]
    private GameObject m_Tutorial;

    private void Awake()
    {
        // Time.timeScale is global and outlives scene loads, so a level loaded from the pause
        // screen would otherwise start frozen at 0.
        Time.timeScale = 1f;
        ServiceLocator.s_GameUI = this;

        if (SceneController.s_CurrentLevel == 1)
            m_Tutorial.SetActive(true);
    }

    // Use this for initialization
    private IEnumerator Start()
    {
        m_PauseScreen.SetActive(true);
        m_WinScreen.SetActive(true);
        m_EndScreen.SetActive(true);
        m_LooseScreen.SetActive(true);
        // Waiting one frame lets components on each screen run their first activation before the
        // screen is hidden.
        yield return null;
        m_PauseScreen.SetActive(false);
        m_WinScreen.SetActive(false);
        m_EndScreen.SetActive(false);
        m_LooseScreen.SetActive(false);
    }

    public void OnAimClick()
    {
        // The bool returned by the player's Aim call decides whether the scope overlay is shown or
        // hidden.
        ToggleScope(ServiceLocator.s_Player.Aim());
    }

    public void OnFireClick()
    {
        // The fire button stays hidden, with the reloading label shown, until ReadyToFire(true) is
        // called.
        ReadyToFire(false);
        ServiceLocator.s_Player.Fire();
    }

    private void ToggleScope(bool state)
    {
        m_Scope.SetActive(state);
        m_ScopeMagnifier.SetActive(state);
    }

    public void ChangeMagnitude(float magnification)
    {
        ServiceLocator.s_Player.ChangeMagnification(magnification);
    }

    public void ReadyToFire(bool state)
    {
        if (state)
        {
            m_FireButton.SetActive(true);
            m_ReloadingLable.SetActive(false);
        }
        else
        {
            m_FireButton.SetActive(false);
            m_ReloadingLable.SetActive(true);
        }
    }

    public void DisableGUI()
    {
        m_TouchTracker.SetActive(false);
        m_FireButton.SetActive(false);
        m_Aim.SetActive(false);
        m_Radar.SetActive(false);
    }

    public void PauseGame()
    {
        Time.timeScale = 0f;
        m_PauseScreen.SetActive(true);
        ServiceLocator.s_GameController.m_OnPause = true;
    }

    public void UnpauseGame()
    {
        Time.timeScale = 1f;
        m_PauseScreen.SetActive(false);
        ServiceLocator.s_GameController.m_OnPause = false;
    }

    public void ShowWinScreen()
    {
        AdMob_Manager.Instance.ShowBanner();
        // Winning the last level shows the end screen instead: with 5 levels, winning level 5
        // opens the end screen and winning level 4 opens the win screen.
        if (ServiceLocator.s_LevelController.LevelCount() == SceneController.s_CurrentLevel)
            m_EndScreen.SetActive(true);
        else 
            m_WinScreen.SetActive(true);
    }

    public void ShowLooseScreen()
    {
        AdMob_Manager.Instance.ShowBanner();
        GoogleAnalytics.Instance.LogScreen("Level" + SceneController.s_CurrentLevel.ToString() + "Fail");
        m_LooseScreen.SetActive(true);
    }


    public void ReplayLevel()
    {
        SceneController.ReloadLevel();
    }

    public void NextLevel()
    {
        SceneController.NextLevel();
    }

    public void MainMenu()
    {
        SceneController.LoadMainMenu();
    }

    public void MoreGames()
    {
        SceneController.ShowMoreGames();
    }
}
