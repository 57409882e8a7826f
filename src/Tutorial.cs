/*
 * Steps through a guided tutorial from swipe to aim, then radar, then fire. Each step shows the
 * next hint pointer and hides the last. Drags move it from SWIPE to AIM and from RADAR to FIRE.
 * OnAim moves it from AIM to RADAR, and OnFire in FIRE hides the whole tutorial. Calls made out of
 * order are ignored.
 */
using UnityEngine;

public class Tutorial : MonoBehaviour
{
    [SerializeField] private GameObject m_SwipePointer;
    [SerializeField] private GameObject m_Aim, m_AimPointer;
    [SerializeField] private GameObject m_Radar, m_RadarPointer;
    [SerializeField] private GameObject m_Fire, m_FirePointer;
    private enum State { SWIPE, AIM, RADAR, FIRE, DONE }
    private State m_State;

    private void OnEnable()
    {
        // Subscribing only while enabled means the hidden tutorial stops listening for drags.
        TouchTracker.Drag += OnDrag;
    }

    private void OnDisable()
    {
        TouchTracker.Drag -= OnDrag;
    }

    private void Start()
    {
        m_Aim.SetActive(false);
        m_Fire.SetActive(false);
    }

    private void OnDrag(Vector2 delta)
    {
        // The checks run one after another, but a state set here never matches a later check in
        // the same call.
        if(m_State == State.SWIPE)
        {
            m_AimPointer.SetActive(true);
            m_Aim.SetActive(true);

            m_SwipePointer.SetActive(false);
            m_State = State.AIM;
        }

        if(m_State == State.RADAR)
        {
            m_FirePointer.SetActive(true);
            m_Fire.SetActive(true);

            m_RadarPointer.SetActive(false);
            m_State = State.FIRE;
        }

        if(m_State == State.DONE)
        {
            m_FirePointer.SetActive(false);
            gameObject.SetActive(false);
        }
    }

    public void OnAim()
    {
        // Aiming counts only after the first swipe step has finished.
        if(m_State != State.AIM)
        {
            return;
        }

        m_RadarPointer.SetActive(true);

        m_AimPointer.SetActive(false);
        m_State = State.RADAR;
    }

    public void OnFire()
    {
        if(m_State == State.FIRE)
        {            
            m_FirePointer.SetActive(false);
            gameObject.SetActive(false);
        }
    }
}
