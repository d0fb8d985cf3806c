using UnityEngine;

//SCRIPT KOJI JEDNOSTAVNO DODAJE PARE
//MOZEMO MJENJATI VRIJEDNOST DODJELJENU NOVCU

public class Coin : MonoBehaviour
{
    public int pluscoin;

    void Update()
    {
        // Rotation runs only at exactly timeScale 1, so any slow-motion value below 1 also
        // freezes the coin.
        if (Time.timeScale == 1)
        {
            // The spin is a fixed 5 degrees per frame, so its speed depends on frame rate.
            transform.Rotate(0f, 5f, 0f);
        }
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            Destroy(gameObject, 0f);
            // The destroy takes effect at the end of the frame, so the gold still gets added in
            // this call.
            Gold.gold += pluscoin;
        }
    }
}
