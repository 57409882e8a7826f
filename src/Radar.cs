/*
 * Shows enemy soldiers as dots on a radar that turns with the player's heading. Each spawned
 * soldier adds one dot, and while the radar is enabled a coroutine refreshes every dot from the
 * soldier pool twice a second.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Radar : MonoBehaviour
{
    [SerializeField]
    private GameObject m_DotPrefab;
    [SerializeField]
    private GameObject m_Holder;
    [SerializeField]
    private float m_MaxRadarDistance;

    private List<RadarDot> m_Dots;
    private bool m_RadarActive = true;

    private void OnEnable()
    {
        EnemySoldier.SoldierSpawned += AddDot;
        m_RadarActive = true;
        StartCoroutine(Scan());
    }
    private void OnDisable()
    {
        EnemySoldier.SoldierSpawned -= AddDot;
        // Clearing the flag ends the Scan loop; OnEnable sets it again and starts a new scan.
        m_RadarActive = false;
    }

    private void Awake()
    {
        m_Dots = new List<RadarDot>();
    }

    private void Start()
    {
    }

    private void AddDot(EnemySoldier soldier)
    {
        GameObject newDot = Instantiate(m_DotPrefab);
        newDot.transform.SetParent(m_Holder.transform, false);
        m_Dots.Add(newDot.GetComponent<RadarDot>());
    }

    private void Update()
    {
        RotateRadar();
    }

    private void RotateRadar()
    {
        if (ServiceLocator.s_Player)
        {
            // The player's yaw around the world Y axis becomes the holder's Z rotation on screen.
            m_Holder.transform.rotation = Quaternion.Euler(0f, 0f,
                ServiceLocator.s_Player.transform.rotation.eulerAngles.y);
        }
    }
    private IEnumerator Scan()
    {
        WaitForSeconds wait = new WaitForSeconds(0.5f);
        while (m_RadarActive)
        {
            for (int i = 0; i < m_Dots.Count; i++)
            {
                // Dot i is paired with pool entry i, so the pool must hold at least as many
                // soldiers as there are dots.
                m_Dots[i].Renew(ServiceLocator.s_SoldiersPool[i], m_MaxRadarDistance);
            }

            yield return wait;
        }
    }
}
