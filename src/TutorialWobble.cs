/*
 * Moves an object back and forth along a set local direction. It flips direction every
 * m_WobbleSpeed seconds. With speed 2 and interval 0.5, each leg covers about one unit.
 */
using UnityEngine;

public class TutorialWobble : MonoBehaviour
{
    [SerializeField] private Vector3 m_MoveDirection;
    [SerializeField] private float m_MoveSpeed, m_WobbleSpeed;
    private float m_LastFlipTime;

    private bool m_Right = true;

    private void Update()
    {
        float speed = m_Right ? m_MoveSpeed : -m_MoveSpeed;
        transform.Translate(m_MoveDirection * speed * Time.deltaTime);
        // m_LastFlipTime starts at zero, so the first flip comes m_WobbleSpeed seconds after the
        // game starts.
        if (Time.time - m_LastFlipTime > m_WobbleSpeed)
        {
            m_Right = !m_Right;
            m_LastFlipTime = Time.time;
        }
    }
}
