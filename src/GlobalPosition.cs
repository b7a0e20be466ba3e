/*
 * Exposes the last awakened instance globally, along with four colour arrays and 53-slot occupancy
 * flags and names.
 */
using UnityEngine;

public class GlobalPosition : MonoBehaviour
{
    public static GlobalPosition instance;

    public GameObject[] Red,Blue,Yellow,Green;
    public bool[] Occupied_Positions = new bool[53];
    public string[] Occupied_Positions_name = new string[53];
    
    void Awake()
    {
        instance = this;
    }
}
