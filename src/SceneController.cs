/*
 * Keeps level progress in static fields that survive scene loads and asks the scene manager for
 * scenes: a level is chosen by setting the current level and loading Loading, while the menus load
 * directly.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Keeps the progress between scenes and loads them
/// </summary>
public static class SceneController
{
    private const string k_MoreGamesURL = "https://play.google.com/store/search?q=games&c=apps";

    public static int s_CurrentLevel = 1;
    public static int s_MaxReachedLevel = 1;
    public static int s_AdsCounter;

    public static void LoadLevel(int id)
    {
        // Set before the load, so the LevelController built later reads the new level in its
        // Awake.
        s_CurrentLevel = id;
        SceneManager.LoadScene("Loading");
    }

    public static void ReloadLevel()
    {
        LoadLevel(s_CurrentLevel);
    }

    public static void NextLevel()
    {
        LoadLevel(s_CurrentLevel + 1);
    }

    public static void LoadMainMenu()
    {
        SceneManager.LoadScene("MainMenu");
    }

    public static void LoadLevelSelection()
    {
        SceneManager.LoadScene("LevelSelection");
    }

    public static void ShowMoreGames()
    {
        Application.OpenURL(k_MoreGamesURL);
    }
}
