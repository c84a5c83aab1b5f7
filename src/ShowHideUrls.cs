using UnityEngine;

public class ShowHideUrls : MonoBehaviour
{
    public GameObject[] menu;
    public GameObject btn1;
    public GameObject btn2;

    bool anyMenuActive;

    // Update is called once per frame
    void Update()
    {
        // Reset each frame so the flag reflects only the current menu states.
        anyMenuActive = false;
        foreach(GameObject g in menu )
        {
            if(g.activeSelf)
            {
                anyMenuActive = true;
            }
        }

        // Both buttons are shown while any menu object is active and hidden when none is; an empty
        // menu array keeps them hidden.
        if (anyMenuActive)
        {
           // Checking activeSelf first avoids calling SetActive when the state already matches.
           if(!btn1.activeSelf) btn1.SetActive(true);
           if (!btn2.activeSelf) btn2.SetActive(true);
        }
        else
        {
            if (btn1.activeSelf) btn1.SetActive(false);
            if (btn2.activeSelf) btn2.SetActive(false);
        }
    }
}
