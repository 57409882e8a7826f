/*
 * Drives the example's scenes through Load and Play and checks the objects shown, the labels and
 * the static values that result. The tests share static state such as the soldier pool, level
 * progress, Time and the ads and analytics counters, so they set the levels they rely on and
 * compare counters with their earlier value.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Example;

public class JobTests
{
    /// <summary>
    /// Find returns only objects active in the hierarchy, and the result converts to true when one
    /// is found.
    /// </summary>
    static bool Shown(string name) => GameObject.Find(name);
    static string Label(string name) => GameObject.Find(name).GetComponent<Text>().text;
    static List<EnemySoldier> Pool => ServiceLocator.s_SoldiersPool;
    static PlayerController Player => ServiceLocator.s_Player;

    static void StartLevel(int level, int reached = 3)
    {
        SceneController.s_CurrentLevel = level;
        SceneController.s_MaxReachedLevel = reached;
        Load("Gameplay");
        Play("wait 0.1");
    }

    static void KillAll()
    {
        Pool.ForEach(s => s.Die());
        // Marks every soldier dead, then runs half a second so the game controller finds none
        // alive and ends the level.
        Play("wait 0.5");
    }

    [Fact]
    public void MainMenu()
    {
        Load("MainMenu");
        Application.s_LastURL = null;
        Play("click MoreGames");
        Play("click Play");
        Assert.True(Shown("Back") && Application.s_LastURL != null);
        Play("click Back");
        Assert.True(Shown("Play"));
    }

    [Fact]
    public void LevelSelection()
    {
        SceneController.s_MaxReachedLevel = 2;
        Load("LevelSelection");
        // Level 3 stays locked when level 2 is the highest reached, so only the second click loads
        // Loading, with level 2 current.
        Assert.True(Label("Level2Text") == "2" && !Shown("Level2Lock") && Shown("Level3Lock"));
        Play("click Level3");
        Play("click Level2");
        Assert.Equal((2, "Loading"), (SceneController.s_CurrentLevel, SceneManager.s_Loaded));
    }

    [Fact]
    public void LoadingShowsAnInterstitialOnOneLoadInThree()
    {
        // Resetting the counter lets exactly one of three Loading loads show an interstitial; two
        // more frames then reach Gameplay.
        SceneController.s_AdsCounter = 0;
        int ads = AdMob_Manager.Instance.m_Interstitials;
        Load("Loading");
        Load("Loading");
        Load("Loading");
        Play("wait 0.02");
        Assert.Equal((ads + 1, "Gameplay"), (AdMob_Manager.Instance.m_Interstitials, SceneManager.s_Loaded));
    }

    [Fact]
    public void GameplayStart()
    {
        // timeScale is zeroed first to show that starting a level restores it to 1; the tutorial
        // is expected on level 1 only.
        Time.timeScale = 0f;
        StartLevel(1);
        Assert.Same(GameObject.Find("GUI"), ServiceLocator.s_GameUI.gameObject);
        Assert.True(Time.timeScale == 1f && Shown("Tutorial") && !Shown("PauseScreen") && !Shown("WinScreen") && !Shown("EndScreen") && !Shown("LooseScreen"));
        StartLevel(2);
        Assert.False(Shown("Tutorial"));
    }

    [Fact]
    public void DragTurnsThePlayerButNotWhilePaused()
    {
        StartLevel(2);
        Play("drag 100 0");
        Play("click Pause");
        Play("drag 100 0");
        // Only the first drag counts, 100 × 0.1 = 10 degrees, since the one made while paused is
        // ignored; GeneralSign is expected to share the player's rotation.
        Assert.Equal(10f, Player.transform.rotation.eulerAngles.y, 3);
        Assert.Equal(Player.transform.rotation, GameObject.Find("GeneralSign").transform.rotation);
    }

    [Fact]
    public void AimTogglesTheScope()
    {
        StartLevel(2);
        Play("click Aim");
        Assert.True(Shown("Scope") && Shown("ScopeMagnifier"));
        Play("click Aim");
        Assert.False(Shown("Scope") || Shown("ScopeMagnifier"));
    }

    [Fact]
    public void MagnifierZoomsWhileAiming()
    {
        StartLevel(2);
        Play("click Aim");
        Play("slide ScopeMagnifier 4");
        Assert.Equal(15f, Player.GetComponent<Camera>().fieldOfView);
    }

    [Fact]
    public void FireKillsTheSoldierInSightAndReloads()
    {
        StartLevel(2);
        Play("click Fire");
        Assert.True(!Shown("Fire") && Shown("Reloading"));
        // At yaw 0 the soldier at bearing 0 dies, and those near 45 and -80.5 degrees are alerted;
        // the fire button returns after the 1.5 s reload.
        Assert.Equal("DEAD ALERT ALERT", string.Join(" ", Pool.Select(s => s.m_State)));
        Play("wait 1.5");
        Assert.True(Shown("Fire") && !Shown("Reloading"));
    }

    [Fact]
    public void PauseFreezesTimeAndResumeGoesOn()
    {
        StartLevel(2);
        Play("click Pause");
        Assert.True(Time.timeScale == 0f && Shown("PauseScreen"));
        Play("click Resume");
        Assert.True(Time.timeScale == 1f && !Shown("PauseScreen"));
    }

    [Fact]
    public void Header()
    {
        StartLevel(2);
        Pool[0].Die();
        Play("wait 65");
        Assert.Equal("HEALTH: 100% TIME: 1:5 TARGETS: 2/3", Label("Health") + " " + Label("Time") + " " + Label("Targets"));
    }

    [Fact]
    public void RadarPlacesColoursAndTurnsTheDotsUntilTheGuiIsDisabled()
    {
        StartLevel(2);
        Play("drag 100 0");
        Pool[1].Die();
        Play("wait 0.5");
        var dots = GameObject.s_Scene.Where(o => o.GetComponent<RadarDot>() && o.activeSelf).ToList();
        // After the 10-degree turn and the second death, the dots are expected to be placed,
        // coloured and turned; after DisableGUI the first dot keeps (0,40,0) even though its
        // soldier moved.
        Assert.Equal(new Vector3(-50, 10, 0), dots[2].transform.localPosition);
        Assert.Equal(new Color(0.5f, 0.5f, 0.5f), dots[1].GetComponent<Image>().color);
        Assert.Equal(10f, GameObject.Find("RadarHolder").transform.rotation.eulerAngles.z, 3);
        ServiceLocator.s_GameUI.DisableGUI();
        Pool[0].transform.position = new Vector3(1, 0, 1);
        Play("wait 1");
        Assert.Equal(new Vector3(0, 40, 0), dots[0].transform.localPosition);
    }

    [Fact]
    public void AnAttackingRifleHurtsThePlayerAndASplatterFades()
    {
        StartLevel(2);
        Pool[1].m_State = SoldierState.ATTACK;
        Play("wait 2.1");
        float Alpha() => new[] { "Splatter1", "Splatter2" }.Max(n => GameObject.Find(n).GetComponent<Image>().color.a);
        // Setting ATTACK directly skips the alert delay; 'wait 2.1' runs 127 frames, enough for
        // one shot at the 2 s interval, so health falls from 100 to 90.
        Assert.True(Player.m_Health == 90f && Alpha() > 0.3f);
        Play("wait 1.5");
        Assert.True(Alpha() < 0.01f);
    }

    [Fact]
    public void TutorialStepsInTurn()
    {
        StartLevel(1);
        // Each step waits for its action: swipe, aim, swipe again, and after aiming again a shot
        // closes the tutorial.
        Play("drag 10 0");
        Assert.True(Shown("AimPointer") && Shown("Aim"));
        Play("click Aim");
        Assert.True(Shown("RadarPointer") && !Shown("Fire"));
        Play("drag 10 0");
        Assert.True(Shown("FirePointer") && Shown("Fire"));
        Play("click Aim");
        Play("click Fire");
        Assert.False(Shown("Tutorial"));
    }

    [Fact]
    public void TutorialPointersWobble()
    {
        StartLevel(1);
        var pointer = GameObject.Find("SwipePointer").transform;
        // Play('wait 0') runs exactly one frame, so this samples the swipe pointer's x over 90
        // frames and expects a spread of 9 to 10.5.
        var xs = Enumerable.Range(0, 90).Select(i => { Play("wait 0"); return pointer.position.x; }).ToList();
        Assert.InRange(xs.Max() - xs.Min(), 9f, 10.5f);
    }

    [Fact]
    public void WinningUnlocksTheNextLevelOnce()
    {
        int banners = AdMob_Manager.Instance.m_Banners;
        // Winning level 2 with 2 as the highest reached raises it to 3 and shows one more banner.
        StartLevel(2, 2);
        KillAll();
        Assert.True(Shown("WinScreen") && !Shown("Radar"));
        Assert.Equal((3, banners + 1), (SceneController.s_MaxReachedLevel, AdMob_Manager.Instance.m_Banners));
    }

    [Fact]
    public void LosingShowsTheLoseScreen()
    {
        int banners = AdMob_Manager.Instance.m_Banners;
        StartLevel(2);
        // Three rifles deal 30 every 2 s, so health falls to 10 at 6 s and is clamped to 0 at 8 s.
        Pool.ForEach(s => s.m_State = SoldierState.ATTACK);
        Play("wait 8.5");
        Assert.True(Shown("LooseScreen") && !Shown("Radar"));
        Assert.Equal((0f, "Level2Fail", banners + 1), (Player.m_Health, GoogleAnalytics.Instance.m_LastScreen, AdMob_Manager.Instance.m_Banners));
    }

    [Fact]
    public void AfterTheLevel()
    {
        // The last level shows the end screen, whose buttons these are.
        StartLevel(3);
        KillAll();
        Application.s_LastURL = null;
        // The end screen's More Games records an address and Menu returns to the main menu; later,
        // Replay from a pause reloads level 3 through Loading.
        Play("click MoreGames");
        Play("click Menu");
        Assert.True(Shown("Play") && Application.s_LastURL != null);
        StartLevel(2);
        KillAll();
        Play("click Next");
        Assert.Equal(3, SceneController.s_CurrentLevel);
        Play("wait 0.1");
        Play("click Pause");
        Play("click Replay");
        Assert.Equal((3, "Loading"), (SceneController.s_CurrentLevel, SceneManager.s_Loaded));
    }
}
