using UnityEngine;

public class Win_character_select : MonoBehaviour
{
    /// <summary>
    /// Child order must be Graveyard, Road, Forest, since each branch picks the variant by index.
    /// </summary>
    void OnEnable()
    {
        // Any other arena name leaves every child in its previous active state.
        if(Arena_Manager.instance.SelectedArena == "Graveyard")
        {
            transform.GetChild(0).gameObject.SetActive(true);
            transform.GetChild(1).gameObject.SetActive(false);
            transform.GetChild(2).gameObject.SetActive(false);
        }
        else if(Arena_Manager.instance.SelectedArena == "Road")
        {
            transform.GetChild(0).gameObject.SetActive(false);
            transform.GetChild(1).gameObject.SetActive(true);
            transform.GetChild(2).gameObject.SetActive(false);
        }
        else if(Arena_Manager.instance.SelectedArena == "Forest")
        {
            transform.GetChild(0).gameObject.SetActive(false);
            transform.GetChild(1).gameObject.SetActive(false);
            transform.GetChild(2).gameObject.SetActive(true);
        }
    }
}
