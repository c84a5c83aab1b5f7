/*
 * Plays the attached audio source on a hard enough collision, then ignores further collisions for
 * a quarter second.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class OrganSND : MonoBehaviour
{
    AudioSource snd;
    public bool canSnd = true;
    // Use this for initialization

    void Start()
    {
        snd = GetComponent<AudioSource>();
    }

    IEnumerator Play()
    {
        snd.Play();
        canSnd = false;
        yield return new WaitForSeconds(.25f);
        canSnd = true;
    }

    void OnCollisionEnter(Collision coll)
    {
        if (canSnd)
        {
            // Relative speed above 2 units per second counts as an impact; gentler contacts stay
            // silent.
            if (coll.relativeVelocity.magnitude > 2f)
            {
                StartCoroutine("Play");
            }
        }
    }
}
