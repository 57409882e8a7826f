/*
 * While the soldier on the same object is in ATTACK, adds each frame's time to a timer; when the
 * timer reaches the interval and Hit has subscribers, raises Hit with the damage and restarts at
 * zero. Outside ATTACK the timer pauses and keeps its value.
 */
using System;
using UnityEngine;

/// <summary>
/// Shoots at the player while its soldier attacks
/// </summary>
public class EnemyRifle : MonoBehaviour
{
    public static event Action<float> Hit;

    [SerializeField] private float m_Damage, m_Interval;
    private EnemySoldier m_Soldier;
    private float m_Timer;

    private void Start()
    {
        m_Soldier = GetComponent<EnemySoldier>();
    }

    private void Update()
    {
        if (m_Soldier.m_State != SoldierState.ATTACK)
            return;
        m_Timer += Time.deltaTime;
        if (m_Timer >= m_Interval && Hit != null)
        {
            m_Timer = 0f;
            Hit(m_Damage);
        }
    }
}
