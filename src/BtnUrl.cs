/*
 * Exposes a public method that opens a given address through Unity.
 */
using UnityEngine;

public class BtnUrl : MonoBehaviour
{
    public void OpenGameURL(string sURL)
    {
        Application.OpenURL(sURL);
    }
}
