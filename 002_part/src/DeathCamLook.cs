/*
 * Turns this object toward the Player each frame, easing from its current rotation.
 */
using UnityEngine;

//SCRIPT KOJI DINAMICNO NAMJESTI KAMERU PRI SMRTI PLAYERA

public class DeathCamLook : MonoBehaviour
{
    public Transform Player;
    public float rotationSpeed = 100f;

    void Update()
    {
        var LookPos = Player.position - transform.position;
        var Rotation = Quaternion.LookRotation(LookPos);
        // Lerp clamps t at 1, so at 100 and 60 fps it reaches the target at once.
        transform.rotation = Quaternion.Lerp(transform.rotation, Rotation, rotationSpeed * Time.deltaTime);
    }
}
