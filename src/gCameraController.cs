/*
 * While a game is playing and the mouse button is held near the left or right screen edge, the
 * camera pans along world z, and every frame z is then clamped to limits from camBounds. Start
 * finds the GameManager by object name, so that object must exist.
 */
using UnityEngine;

public class gCameraController : MonoBehaviour
{
    GameManager game;
    public Rect camBounds;
    // Use this for initialization
    void Start()
    {
        game = GameObject.Find("GameManager").GetComponent<GameManager>();
    }

    void GrayScreen()
    {

    }

    // Update is called once per frame
    void Update()
    {
        CameraMove();
        BoundControll();
    }

    void CameraMove()
    {
        if (game.gameIsPlay && Input.GetMouseButton(0))
        {

            float relX = Input.mousePosition.x / Screen.width - .5f;
            float relY = Input.mousePosition.y / Screen.height - .5f;

            // Pan zone is beyond 35% from centre horizontally and within the middle 40%
            // vertically; e.g. relX 0.45 gives z = -0.1 * 50 * deltaTime, moving toward negative
            // z.
            if (Mathf.Abs(relX) > .35f && Mathf.Abs(relY)<.2f)
            {
                float z = -Mathf.Sign(relX) * (Mathf.Abs(relX) - .35f) * 50f*Time.deltaTime;
                transform.position += new Vector3(0f, 0f, z);
            }

        }
    }

    /// <summary>
    /// The x range of camBounds is used as the min and max for z.
    /// </summary>
    void BoundControll()
    {
        if (transform.position.z < camBounds.xMin)
        {
            transform.position = new Vector3(transform.position.x, transform.position.y, camBounds.xMin);
        }
        if (transform.position.z > camBounds.xMax)
        {
            transform.position = new Vector3(transform.position.x, transform.position.y, camBounds.xMax);
        }
    }
   
}
