/*
 * Names the world axis along which the mirror scripts reflect the character across the plane.
 */
using UnityEngine;

[System.Serializable]
public enum Direction1 {
    /// <summary>
    /// Mirrors x as plane.x + (plane.x - character.x), e.g. plane 5 and character 3 give 7.
    /// </summary>
    X,
    Y,
    Z,
}
