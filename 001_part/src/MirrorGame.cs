using UnityEngine;

// Simple script that can be added to a GameObject to create a mirror reflection in that direction of another GameObject
[System.Serializable]
public class MirrorGame: MonoBehaviour{
// The other GameObject which you want to mirror
    public GameObject plane;
    /// <summary>
    /// Must be assigned, along with plane, before Update runs; a missing reference throws each
    /// frame.
    /// </summary>
    public GameObject characther;
    /// <summary>
    /// Overwritten every frame while a direction matches, so a value set in the Inspector is not
    /// kept.
    /// </summary>
    public float offset;
    // The direction you want to mirror the GameObject in
    public Direction1 directionFaced;
    
    /// <summary>
    /// The three checks are independent ifs; each enum value matches exactly one, so one branch
    /// runs per frame.
    /// </summary>
    public void Update () {
        Vector3 position;
        if (directionFaced == Direction1.X) {
            // Signed distance from character to plane on X, e.g. plane at 5 and character at 2
            // gives 3.
            offset = plane.transform.position.x - characther.transform.position.x;
            position = transform.position;
            // Plane plus distance mirrors the character, e.g. 5 + 3 = 8; a character on the plane
            // lands on it too.
            position.x = plane.transform.position.x + offset;
            position.y = characther.transform.position.y;
            position.z = characther.transform.position.z;
            transform.position = position;
        }
        if (directionFaced == Direction1.Y) {
            offset = plane.transform.position.y - characther.transform.position.y;
            position = transform.position;
            position.x = characther.transform.position.x;
            position.y = plane.transform.position.y + offset;
            position.z = characther.transform.position.z;
            transform.position = position;
        }
        if (directionFaced == Direction1.Z) {
            offset = plane.transform.position.z - characther.transform.position.z;
            position = transform.position;
            position.x = characther.transform.position.x;
            position.y = characther.transform.position.y;
            position.z = plane.transform.position.z + offset;
            transform.position = position;
        }
    }

}
