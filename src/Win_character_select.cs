/*
 * When enabled, activates exactly one of its first three children according to the arena name in
 * Online_positions, in the order graveyard, road, forest, and deactivates the other two.
 */
using UnityEngine;

public class Win_character_select : MonoBehaviour
{
    void OnEnable()
    {
        // Any other name leaves the children as they were, and fewer than three children would
        // make GetChild throw.
        if(Online_positions.instance.Arena_name == "Graveyard")
        {
            transform.GetChild(0).gameObject.SetActive(true);
            transform.GetChild(1).gameObject.SetActive(false);
            transform.GetChild(2).gameObject.SetActive(false);
        }
        else if(Online_positions.instance.Arena_name == "Road")
        {
            transform.GetChild(0).gameObject.SetActive(false);
            transform.GetChild(1).gameObject.SetActive(true);
            transform.GetChild(2).gameObject.SetActive(false);
        }
        else if(Online_positions.instance.Arena_name == "Forest")
        {
            transform.GetChild(0).gameObject.SetActive(false);
            transform.GetChild(1).gameObject.SetActive(false);
            transform.GetChild(2).gameObject.SetActive(true);
        }
    }
}
