/*
 * Places and tints a radar dot for one enemy soldier. The dot sits at the enemy's offset from the
 * player on the ground plane, and its colour shows the soldier's state. The references cached in
 * Start must exist before Renew does anything, so calls made earlier are skipped.
 */
using UnityEngine;

public class RadarDot : MonoBehaviour
{
    private RectTransform m_RectTransform;
    private UnityEngine.UI.Image m_Image;
    [SerializeField] private Color m_IdleColor, m_AlertColor, m_AttackColor, m_DeadColor;

    private void Start()
    {
        m_RectTransform = GetComponent<RectTransform>();
        m_Image = GetComponent<UnityEngine.UI.Image>();
    }

    /// <summary>
    /// Renews the radar dot
    /// </summary>
    public void Renew(EnemySoldier soldier, float maxDistance)
    {
        // Start has not run yet, so there is no transform to move.
        if(m_RectTransform == null)
        {
            return;
        }

        Vector3 direction = soldier.transform.position - ServiceLocator.s_Player.transform.position;
        // Each axis is clamped on its own, so far enemies stay inside a square edge. With
        // maxDistance 20, an offset of (30, 0, -5) becomes (20, -5).
        direction.x = Mathf.Clamp(direction.x, -maxDistance, maxDistance);
        direction.z = Mathf.Clamp(direction.z, -maxDistance, maxDistance);
        // The world z offset becomes the dot's UI y, so forward from the world points up on the
        // radar.
        m_RectTransform.localPosition = new Vector3(direction.x, direction.z, 0);

        switch (soldier.m_State)
        {
            case SoldierState.PATROL: m_Image.color = m_IdleColor; break;
            case SoldierState.ALERT: m_Image.color = m_AlertColor; break;
            case SoldierState.ATTACK: m_Image.color = m_AttackColor; break;
            case SoldierState.DEAD: m_Image.color = m_DeadColor; break;
        }

        Debug.Log(soldier.m_State);
    }
}
