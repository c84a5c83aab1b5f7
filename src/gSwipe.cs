using UnityEngine;

public class gSwipe : MonoBehaviour
{

    public Transform rotator;
    public float speed;
    // Update is called once per frame
    void Update()
    {
        // Rotation is per frame, so spin speed depends on frame rate.
        rotator.Rotate(0f, 0f, speed);
    }
}
