/*
 * Copies the player's rotation every frame so this object faces the same way as the player.
 */
using UnityEngine;

public class GeneralSign : MonoBehaviour
{
    void Update()
    {
        transform.rotation = ServiceLocator.s_Player.transform.rotation;
    }
}
