/*
 * Keeps an organ kinematic until an object tagged inst hits it faster than maxForce, then hands it
 * to physics and changes the GameManager blood level by bloodDelta.
 */
using UnityEngine;

public class gOrgans : MonoBehaviour
{

    public float maxForce;
    public int bloodDelta;

    public Rigidbody rb;

    // Use this for initialization
    void Start()
    {
        rb = GetComponent<Rigidbody>();
    }
    // Update is called once per frame
    void Update()
    {
    }

    void OnCollisionEnter(Collision coll)
    {
        // Once released, later hits are ignored here.
        if (rb.isKinematic)
         {
            if (coll.gameObject.tag == "inst")
            {
                // The instrument collider needs an attached rigidbody, and its own speed is used
                // rather than the relative collision speed.
                float force = coll.collider.attachedRigidbody.velocity.magnitude;

                if (force > maxForce)
                {
                    rb.isKinematic = false;

                    GameObject.Find("GameManager").GetComponent<GameManager>().ChangeBloodLevelDelta(bloodDelta);
                }
            }
        }
    }
}
