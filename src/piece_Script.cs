using UnityEngine;

/// <summary>
/// On the token set: puts every token back on its start spot for the current arena and clears the
/// occupied squares.
/// </summary>
public class piece_Script : MonoBehaviour
{
    public static piece_Script instance;

    void Awake()
    {
        instance = this;
    }

    public void OnEnable()
    {
        GlobalPosition gp = GlobalPosition.instance;
        // Moves put a token last among its siblings; PositionManager needs red, blue, yellow, green.
        GameObject[][] sets = { gp.Red, gp.Blue, gp.Yellow, gp.Green };
        for (int i = 0; i < 16; i++)
        {
            sets[i / 4][i % 4].transform.SetSiblingIndex(i);
        }

        if (Online_positions.instance.Arena_name == "Graveyard")
        {
            PositionManager.instance.Set_position_for_graveyard();
        }
        else if (Online_positions.instance.Arena_name == "Road")
        {
            PositionManager.instance.Set_position_for_road();
        }
        else
        {
            PositionManager.instance.Set_position_for_forest();
        }

        gp.Occupied_Positions = new bool[53];
        gp.Occupied_Positions_name = new string[53];
        Debug.Log("All tokens are back on their start spots");
    }
}
