using UnityEngine;

public class Rotater : MonoBehaviour
{
    public Vector3 RotationPerSecond;
    // Update is called once per frame
    void Update()
    {
        // Degrees per second scaled by frame time, so spin rate is frame-rate independent.
        transform.Rotate(RotationPerSecond * Time.deltaTime);
    }
}
