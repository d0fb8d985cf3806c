using UnityEngine;

//SCRIPT KOJI ODGOVARA ZA KRETANJE PLAYERA

public class PlayerMovoment : MonoBehaviour
{
    //VECTOR3
    public static Vector3 crouch;

    //BOOLEAN
    bool inHouse;

    bool isCrouch;

    //FLOAT
    float speed = 5f;

    float crouchSpeed = 2.5f;
    float walkSpeed = 5f;
    float runSpeed = 7.5f;

    float jumpForce = 10f;
    float gravity = 30f;

    //VECTOR3
    private Vector3 moveDir = Vector3.zero;

    void Update()
    {
        //UZIMA CHARACTER CONTROL COMPONENTU U UPDATE FUNKCIJI
        CharacterController controller = gameObject.GetComponent<CharacterController>();

        //DISABLEAN WALKING I CROUCHING AKO JE PAUSE MENU OPEN

        if (GameEngine.Pause == false)
        {
            //TRCANJE AKO NE DRZIS CTRL KEY PA PUSTIS SHIFT FUNKCIJA TO PREVENTS
            if (Input.GetKey(KeyCode.LeftShift) && isCrouch == false)
            {
                speed = runSpeed;
            }

            // Releasing shift while crouched keeps the crouch speed. If crouch was released first,
            // the speed stays at run speed until shift is released.
            if (Input.GetKeyUp(KeyCode.LeftShift) && isCrouch == false)
            {
                speed = walkSpeed;
            }

            //CROUCH
            if (Input.GetKey(KeyCode.LeftControl))
            {
                isCrouch = true;
                crouch = (transform.localScale);
                crouch.y = 0.65f;
                transform.localScale = crouch;
                speed = crouchSpeed;
            }

            //UNCROUCH AKO VISE NISI UNUTAR KUCE
            if (Input.GetKeyUp(KeyCode.LeftControl) && inHouse == false)
            {
                isCrouch = false;
                crouch = (transform.localScale);
                crouch.y = 1f;
                transform.localScale = crouch;
                speed = walkSpeed;
            }

            //MOVOMENT KAKO BI CHARACTER UZIMAO 'W,A,S,D'
            if (controller.isGrounded)
            {
               moveDir = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
               moveDir = transform.TransformDirection(moveDir);
               moveDir *= speed;

               if (Input.GetButtonDown("Jump"))
               {
                   moveDir.y = jumpForce;
               }
            }

            
            // Gravity builds up 30 units per second every second, even on the ground. For example,
            // a jump at 10 peaks after about a third of a second.
            moveDir.y -= gravity * Time.deltaTime;
            controller.Move(moveDir * Time.deltaTime);
        }
    }

    //SLUZI DA PLAYER PRILIKOM ULASKA U KUCU SAMO CROUCHAT BEZ POTRIJEBE ZA JEDNIM DUGMETOM 
    void OnTriggerStay(Collider col)
    {
        // Inside the zone all speeds are forced to the crouch speed, so running there is no
        // faster than crouching.
        if (col.gameObject.tag == "CrouchZone")
        {
            // This sets the flag only, without changing the scale. Any shrink comes from the
            // crouch key.
            isCrouch = true;
            runSpeed = crouchSpeed;
            speed = crouchSpeed;
            walkSpeed = crouchSpeed;
            inHouse = true;
        }
    }
    //UNCROUCH AKO VISE NE DODIRUJE COLLIDER KUCE I OSTAJE CROUCHAT AKO JE DRZIS TIPKU
    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "CrouchZone")
        {
            isCrouch = false;
            // Leaving the zone always stands the player up and restores the default speeds, even
            // if the crouch key is still held.
            crouch = (transform.localScale);
            crouch.y = 1f;
            transform.localScale = crouch;
            speed = 5f;
            walkSpeed = 5f; 
            runSpeed = 7.5f;
            inHouse = false;
        }
    }
}
