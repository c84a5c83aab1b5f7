using UnityEngine;

/// <summary>
/// Gives the head a random yaw kick on about one frame in 99.
/// </summary>
public class gHeadMover : MonoBehaviour
{

    Rigidbody rb;
    // Use this for initialization
    void Start()
    {
        rb = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        // int Range excludes the max, so the roll is 1 to 99.
        if (Random.Range(1, 100) == 1) rb.AddRelativeTorque(0f, Random.Range(-1000, 1000), 0f);
    }
}
