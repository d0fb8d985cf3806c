using UnityEngine;

//SCRIPT KOJI DINAMICNO NAMJESTI ROTATION SHOP OBJEKTA PREMA POINTU PLAYERA

public class ShopKeeperLook : MonoBehaviour
{

    public Transform PlayerHead;
    public float rotationSpeed = 10f;

    void Update()
    {
        var LookPos = PlayerHead.position - transform.position;
        var Rotation = Quaternion.LookRotation(LookPos);
        // At speed 10 the lerp factor reaches 1 with 100 ms frames, and the rotation then snaps
        // fully toward the head.
        transform.rotation = Quaternion.Lerp(transform.rotation, Rotation, rotationSpeed * Time.deltaTime);
    }
}
