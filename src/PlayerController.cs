/*
 * Turns the view by drag deltas, narrows the camera while aiming, kills the first living soldier
 * within the hit angle of its yaw on each shot while alerting the others, and takes damage from
 * rifle hits. It registers itself with ServiceLocator in Awake and listens to the static drag and
 * hit events only while enabled; each shot starts a coroutine that tells the GUI it may fire again
 * after the reload time.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The sniper: turns, aims, shoots the soldier in sight and takes the enemies' hits
/// </summary>
public class PlayerController : MonoBehaviour
{
    [SerializeField] private Camera m_Camera;
    [SerializeField] private float m_LookSpeed, m_HitAngle, m_ReloadTime, m_Magnification;

    public float m_Health = 100f;
    private float m_FieldOfView, m_Yaw, m_Pitch;
    private bool m_Aiming;

    private void Awake()
    {
        ServiceLocator.s_Player = this;
        m_FieldOfView = m_Camera.fieldOfView;
    }

    private void OnEnable()
    {
        TouchTracker.Drag += OnDrag;
        EnemyRifle.Hit += OnHit;
    }

    private void OnDisable()
    {
        TouchTracker.Drag -= OnDrag;
        EnemyRifle.Hit -= OnHit;
    }

    private void OnDrag(Vector2 delta)
    {
        if (ServiceLocator.s_GameController.m_OnPause)
            return;
        m_Yaw += delta.x * m_LookSpeed;
        m_Pitch += delta.y * m_LookSpeed;
        transform.rotation = Quaternion.Euler(m_Pitch, m_Yaw, 0f);
    }

    private void OnHit(float damage)
    {
        m_Health = Mathf.Clamp(m_Health - damage, 0f, 100f);
    }

    public bool Aim()
    {
        m_Aiming = !m_Aiming;
        UpdateView();
        return m_Aiming;
    }

    public void ChangeMagnification(float magnification)
    {
        m_Magnification = magnification;
        UpdateView();
    }

    private void UpdateView()
    {
        // Aiming divides the stored unzoomed view; for example, 60 / 4 = 15.
        m_Camera.fieldOfView = m_Aiming ? m_FieldOfView / m_Magnification : m_FieldOfView;
    }

    public void Fire()
    {
        EnemySoldier target = null;
        foreach (EnemySoldier soldier in ServiceLocator.s_SoldiersPool)
        {
            if (soldier.m_State == SoldierState.DEAD)
                continue;
            Vector3 d = soldier.transform.position - transform.position;
            double bearing = Math.Atan2(d.x, d.z) * 180.0 / Math.PI;
            // The bearing is measured from +z towards +x like the yaw, and IEEERemainder folds the
            // difference into -180..180; for example, a bearing of 0 against a yaw of 359 gives 1,
            // which is a hit within 2 degrees.
            if (target == null && Math.Abs(Math.IEEERemainder(bearing - m_Yaw, 360.0)) <= m_HitAngle)
                target = soldier;
            else
                soldier.Alert();
        }
        if (target)
            target.Die();
        StartCoroutine(Reload());
    }

    private IEnumerator Reload()
    {
        yield return new WaitForSeconds(m_ReloadTime);
        ServiceLocator.s_GameUI.ReadyToFire(true);
    }
}
