/*
 * Switches the scene between three arenas. Each setter moves the shared movable objects to that
 * arena's anchor and turns on only that arena's camera. It also records the arena's name, which
 * other components read through the static instance.
 */
using UnityEngine;

public class Online_positions : MonoBehaviour
{
    public static Online_positions instance;
    public Transform Arena1_pos;
    public Transform Arena2_pos;
    public Transform Arena3_pos;

    /// <summary>
    /// This needs at least three cameras: index 0 is the graveyard, 1 the road and 2 the forest.
    /// </summary>
    [Space(15f)]
    public GameObject[] Arena_Camera;

    [Space(15f)]
    public GameObject Movable_Objs;

    public string Arena_name;

    void Awake()
    {
        instance = this;

    }



    public void Set_pos_graveyard()
    {
            // This copies the anchor's local position, not its world position.
            Movable_Objs.transform.localPosition = Arena1_pos.localPosition;
            Arena_Camera[0].SetActive(true);
            Arena_Camera[1].SetActive(false);
            Arena_Camera[2].SetActive(false);
            Arena_name = "Graveyard";
    }

    public void Set_pos_road()
    {
            Movable_Objs.transform.localPosition = Arena2_pos.localPosition;
            Arena_Camera[0].SetActive(false);
            Arena_Camera[1].SetActive(true);
            Arena_Camera[2].SetActive(false);
            Arena_name = "Road";
    }

    public void Set_pos_forest()
    {
            Movable_Objs.transform.localPosition = Arena3_pos.localPosition;
            Arena_Camera[0].SetActive(false);
            Arena_Camera[1].SetActive(false);
            Arena_Camera[2].SetActive(true);
            Arena_name = "Forest";
    }
    
}
