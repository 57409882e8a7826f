/*
 * Refreshes the header texts every frame with the player's health, the level time, and the
 * soldiers alive against the soldier pool size.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class Header : MonoBehaviour
{
    [SerializeField]
    private Text m_Health;
    [SerializeField]
    private Text m_Time;
    [SerializeField]
    private Text m_Targets;

    private void Update()
    {
        m_Health.text = "HEALTH: " + ServiceLocator.s_Player.m_Health.ToString() + "%";
        TimeSpan t = TimeSpan.FromSeconds(ServiceLocator.s_GameController.m_LevelTime);
        // The fields are not zero-padded and hours are dropped: 65 seconds shows as 1:5.
        m_Time.text = "TIME: "+ t.Minutes + ":" + t.Seconds ;
        m_Targets.text = "TARGETS: " + ServiceLocator.s_GameController.m_SoldiersAlive.ToString()+"/"+ServiceLocator.s_SoldiersPool.Count.ToString();
    }
}
