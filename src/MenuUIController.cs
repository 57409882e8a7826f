using UnityEngine;

/// <summary>
/// Provides function needed for Main Menu (like level loading)
/// </summary>
public class MenuUIController : MonoBehaviour
{

    /// <summary>
    /// These handlers mirror GameUIController so menu buttons call the same SceneController
    /// actions.
    /// </summary>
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

    public void LevelSelection()
    {
        SceneController.LoadLevelSelection();
    }
}
