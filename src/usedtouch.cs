using UnityEngine;

/// <summary>
/// The four colour event flags that Network_Synchronization sends to the other players; Game_Manager
/// picks each colour's piece set by them.
/// </summary>
public class usedtouch : MonoBehaviour
{
    public static usedtouch instance;

    public bool redevent, greenevent, blueevent, yelloevent;

    void Awake()
    {
        instance = this;
    }
}
