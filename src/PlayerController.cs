using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public float speed = 10.0F;
    
    void Update() {

        Vector3 dir = Vector3.zero;

        // Assumes that you're going to hold the device with the screen facing you
        // and the home button at the bottom.

        Vector3 acc = Input.acceleration;
        // Tilt along y becomes rotation about x, and tilt along x becomes rotation about y.
        dir.x = -acc.y;
        dir.y = Input.acceleration.x;

        // Caps the length at 1, so combined tilt turns no faster than a single axis.
        if (dir.sqrMagnitude > 1)
            dir.Normalize();

        // Rotate takes degrees, so the turn is at most speed degrees per second.
        dir *= Time.deltaTime;

        // Rotate object
        transform.Rotate(dir * speed);
    }
}
