using UnityEngine;

//SCRIPT KOJI ODGOVARA ZA LOOK ROTATION PLAYERA POMOCU MISA
//REQUIRES GAMEOBJECT WITH IS CHILD CHARATCHER

public class FirstPersonCamera : MonoBehaviour {

    public float sensitivity = 5f;
    public float smoothing = 2f;

    Vector2 mouseLook;
    Vector2 smoothV;
    GameObject characther;

    // Use this for initialization
    void Start () {
        // This throws if the camera has no parent transform.
        characther = transform.parent.gameObject;
    }
	
	// Update is called once per frame
	void Update () {
        // Mouse look is frozen whenever time is scaled, including while paused.
        if (Time.timeScale == 1)
        {
            var velocity = new Vector2(Input.GetAxisRaw("Mouse X"), Input.GetAxisRaw("Mouse Y"));
            //UZIMA SENSITIVITY O SMOOTHNESS
            velocity = Vector2.Scale(velocity, new Vector2(sensitivity * smoothing, sensitivity * smoothing));
            //USPORAVANJE KRETANJA
            smoothV.x = Mathf.Lerp(smoothV.x, velocity.x, 1f / smoothing);
            smoothV.y = Mathf.Lerp(smoothV.y, velocity.y, 1f / smoothing);
            //U MOUSELOOK SPRIJEMA SMOOTHV.X I SMOOTHV.Y
            mouseLook += smoothV;
            //DA SE KAMERA NE MOZE UOKRUGACITI
            mouseLook.y = Mathf.Clamp(mouseLook.y, -90f, 90f);
            //KAMERA
            transform.localRotation = Quaternion.AngleAxis(-mouseLook.y, Vector3.right);
            characther.transform.localRotation = Quaternion.AngleAxis(mouseLook.x, characther.transform.up);
        }
    }
}
