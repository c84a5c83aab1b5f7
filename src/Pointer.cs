/*
 * Shows a text label at a position with an arrow bobbing above it, and deactivates itself once the
 * given rigidbody moves faster than one unit per second.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pointer : MonoBehaviour
{
    float bobPhase = 0f;
    float speed = 4f;
    public TextMesh text;
    Rigidbody _rb;
    Vector3 basePos;

    public GameObject arrow;

    /// <summary>
    /// Update reads _rb every frame, so this must run before the object first updates.
    /// </summary>
    public void StartAnim(string txt, Rigidbody rb, Vector3 pos)
    {
        text.text = txt;
        _rb = rb;
        basePos = pos;
        transform.position = pos;
    }

    // Update is called once per frame
    void Update()
    {
        bobPhase += speed * Time.deltaTime;
        arrow.transform.position = new Vector3(basePos.x, 1f + basePos.y + Mathf.Sin(bobPhase) * .1f, basePos.z);
        if (_rb.velocity.magnitude > 1f)
        {
            gameObject.SetActive(false);
        }


    }
}
