/*
 * Sends the pointer's per-event drag movement to any static subscribers.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

public class TouchTracker : MonoBehaviour, IDragHandler
{
    public static event Action<Vector2> Drag;

    public void OnDrag(PointerEventData data)
    {
        if (Drag != null)
        {
            // The delta is the pointer's screen movement since the last drag event.
            Drag(data.delta);
        }
    }
}
