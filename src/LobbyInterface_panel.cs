/*
 * Hides both assigned objects, A and B, every time this panel becomes enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class LobbyInterface_panel : MonoBehaviour
{
    public GameObject  A , B;

    
    void OnEnable()
    {
        A.SetActive(false);
        B.SetActive(false);
    }


}
