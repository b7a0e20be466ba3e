/*
 * Keeps the game type as a string across scene loads, and other scripts compare it with "Online"
 * to switch on online-only behaviour.
 */
using UnityEngine;

public class Handler_forMul : MonoBehaviour
{
    public static Handler_forMul instance;

    public string GameType;
    
    void Awake()
    {
        instance = this;
    }
    void Start()
    {
        DontDestroyOnLoad(gameObject);
    }
    public void Set_gametype_online()
    {
        GameType = "Online";
    }
    public void Set_gametype_null()
    {
        GameType = string.Empty;
    }
}
