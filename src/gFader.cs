using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades a black image from opaque to clear over two seconds, then destroys itself.
/// </summary>
public class gFader : MonoBehaviour
{
    public Image img;
    float t = 1f;

    // Update is called once per frame
    void Update()
    {
        t = t - Time.deltaTime / 2f;
        img.color = new Color(0f, 0f, 0f, t);
        if (t < 0f) Destroy(gameObject);
    }
}
