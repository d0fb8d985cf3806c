using UnityEngine;

//SCRIPT KOJI DAJE MOGUCNOST DA PLAYER PIUCA IZ PISTOLA STISKANJEM SPACE DUGMETA
//PRILAGODAVA POSITION BULLET KADA PLAYER CROUCH

public class PistolFire : MonoBehaviour
{
    //START
    public static bool Work = false;

    //GAMEOBJECT
    public GameObject Spawner;

    public GameObject Bullet;

    //VECTOR3
    Vector3 crouch;

    //FLOAT
    public float BulletSpeed;

    void Update()
    {
        //SOUTING
        if (Input.GetButtonDown("Fire") && Work == true)
        {
            //STVARA BULLET OBJEKT KOJI SE POSLIJE CISTI SA SVOJE POZICIJE
            GameObject bullet = Instantiate(Bullet, Spawner.transform.position, Spawner.transform.rotation);
            // The bullet is turned 90 degrees around Y to fit its model, and is then pushed along
            // this object's up axis, not its forward axis.
            bullet.transform.Rotate(Vector3.up * 90f);
            Rigidbody rb = bullet.GetComponent<Rigidbody>();
            rb.AddForce(transform.up * BulletSpeed);
            // Bullets that hit nothing are removed after 10 seconds.
            Destroy(bullet, 10f);
        }
        //CROUCH BULLET COLLIDER FIX
        if (PlayerMovoment.crouch.y == 0.65f)
        {
            crouch = (transform.localScale);
            // While crouched, the Z scale grows from 0.03 to 0.045, which offsets the parent's Y
            // squash.
            crouch.z = 0.045f;
            transform.localScale = crouch;
        }
        if (PlayerMovoment.crouch.y == 1f)
        {
            crouch = (transform.localScale);
            crouch.z = 0.03f;
            transform.localScale = crouch;
        }
    }
}
