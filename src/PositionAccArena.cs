/*
 * When enabled, copies the local positions of the first four grandchildren under child 0 from the
 * matching arena reference, GravePos, RoadPos or ForestPos, based on Arena_name.
 */
using UnityEngine;

public class PositionAccArena : MonoBehaviour
{
    public Transform GravePos;
    public Transform RoadPos;
    public Transform ForestPos;

    void OnEnable()
    {

        if (Online_positions.instance.Arena_name == "Graveyard")
        {
            // Both this object's child 0 and the reference's child 0 need at least four children,
            // matched by index; any name other than Graveyard or Road uses ForestPos.
            for (int i = 0; i < 4; i++)
            {
                transform.GetChild(0).transform.GetChild(i).transform.localPosition
                    = GravePos.GetChild(0).transform.GetChild(i).transform.localPosition;
            }
        }
        else if (Online_positions.instance.Arena_name == "Road")
        {
            for (int i = 0; i < 4; i++)
            {
                transform.GetChild(0).transform.GetChild(i).transform.localPosition
                    = RoadPos.GetChild(0).transform.GetChild(i).transform.localPosition;
            }
        }
        else
        {
            for (int i = 0; i < 4; i++)
            {
                transform.GetChild(0).transform.GetChild(i).transform.localPosition
                    = ForestPos.GetChild(0).transform.GetChild(i).transform.localPosition;
            }
        }
    }
}
