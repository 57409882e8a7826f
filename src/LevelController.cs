using UnityEngine;

/// <summary>
/// Spawns the current level's soldiers
/// </summary>
public class LevelController : MonoBehaviour
{
    [SerializeField] private GameObject m_SoldierPrefab;
    [SerializeField] private Vector3[] m_SpawnPoints;
    [SerializeField] private int[] m_SoldiersPerLevel;

    private void Awake()
    {
        ServiceLocator.s_LevelController = this;
        // The pool is static, so the previous level's soldiers leave it first.
        ServiceLocator.s_SoldiersPool.Clear();
        for (int i = 0; i < m_SoldiersPerLevel[SceneController.s_CurrentLevel - 1]; i++)
            Instantiate(m_SoldierPrefab).transform.position = m_SpawnPoints[i];
    }

    public int LevelCount()
    {
        return m_SoldiersPerLevel.Length;
    }
}
