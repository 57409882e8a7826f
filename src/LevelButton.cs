/*
 * Unlocks its level button once that level has been reached, and loads the level when clicked.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Button to Start selected Missions
/// </summary>
public class LevelButton : MonoBehaviour
{
    [SerializeField]
    private int m_LevelID;
    [SerializeField]
    private GameObject m_Text;
    [SerializeField]
    private GameObject m_Lock;

    private void Start()
    {
        // Buttons above the highest reached level keep the state set in the scene; with level 3
        // reached, buttons 1 to 3 show their numbers.
        if (m_LevelID <= SceneController.s_MaxReachedLevel)
        {
            m_Text.SetActive(true);
            m_Text.GetComponent<Text>().text = m_LevelID.ToString();
            m_Lock.SetActive(false);
            GetComponent<Button>().interactable = true;
        }
    }

    public void Clicked()
    {
        SceneController.LoadLevel(m_LevelID);
    }
}
