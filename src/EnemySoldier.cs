/*
 * Moves a soldier from PATROL to ALERT when alerted, and then, after m_AlertTime, to ATTACK
 * through a coroutine; Die stops that coroutine and marks the soldier DEAD from any state. Alert
 * acts only in PATROL, so repeated alerts start no second timer.
 */
using System;
using System.Collections;
using UnityEngine;

public class EnemySoldier : MonoBehaviour
{
    public static event Action<EnemySoldier> SoldierSpawned;

    [SerializeField] private float m_AlertTime;
    public SoldierState m_State = SoldierState.PATROL;

    private void Start()
    {
        // Joins the pool before the event, so the radar's dots keep the pool's order.
        ServiceLocator.s_SoldiersPool.Add(this);
        if (SoldierSpawned != null)
            SoldierSpawned(this);
    }

    public void Alert()
    {
        if (m_State != SoldierState.PATROL)
            return;
        m_State = SoldierState.ALERT;
        StartCoroutine(Attack());
    }

    private IEnumerator Attack()
    {
        yield return new WaitForSeconds(m_AlertTime);
        m_State = SoldierState.ATTACK;
    }

    public void Die()
    {
        StopAllCoroutines();
        m_State = SoldierState.DEAD;
    }
}
