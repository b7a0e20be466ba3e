/*
 * When enabled, shows exactly one of the first four children based on the current arena name:
 * child 1 for Graveyard, child 2 for Road, and child 3 otherwise. Child 0 is always hidden.
 */
using UnityEngine;

public class PlayerAccArena : MonoBehaviour
{
    void OnEnable()
    {

        // Requires Online_positions.instance to exist when this enables; any other name, including
        // an unset one, falls through to child 3.
        if (Online_positions.instance.Arena_name == "Graveyard")
        {
           
			transform.GetChild(0).gameObject.SetActive(false);
			transform.GetChild(1).gameObject.SetActive(true);
			transform.GetChild(2).gameObject.SetActive(false);
			transform.GetChild(3).gameObject.SetActive(false);
		
        }
        else if (Online_positions.instance.Arena_name == "Road")
        {
            transform.GetChild(0).gameObject.SetActive(false);
            transform.GetChild(1).gameObject.SetActive(false);
            transform.GetChild(2).gameObject.SetActive(true);
            transform.GetChild(3).gameObject.SetActive(false);
        }
        else
        {
            transform.GetChild(0).gameObject.SetActive(false);
            transform.GetChild(1).gameObject.SetActive(false);
            transform.GetChild(2).gameObject.SetActive(false);
            transform.GetChild(3).gameObject.SetActive(true);
        }
    }
}
