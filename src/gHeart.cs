/*
 * Periodically pulses an image's scale, with the interval between pulses set by heartNum.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class gHeart : MonoBehaviour
{
    public RectTransform img;
    public int heartNum;
    public float seed;


    // Use this for initialization
    void Start()
    {
        // First pulse waits 100/heartNum seconds, e.g. about 1.67 s for heartNum 60.
        seed = 1f / heartNum * 100f;
    }






    // Update is called once per frame
    void Update()
    {
        seed = seed - Time.deltaTime;
        if (seed < 0f)
        {
            // Later pulses come every 60/heartNum seconds, so heartNum acts as pulses per minute.
            seed = 60f / heartNum;
            StartCoroutine("Bum");
        }
    }


    /// <summary>
    /// Grows scale from 1 by 0.02 every 0.01 s until it passes 1.2, then snaps back to 1.
    /// </summary>
    IEnumerator Bum()
    {
        float i = 1f;
        while (i < 1.2f)
        {
            yield return new WaitForSeconds(0.01f);
          img.localScale = new Vector3(i, i, 1f);
            i += 0.02f;
        }

        img.localScale = new Vector3(1f, 1f, 1f);
    }



}
