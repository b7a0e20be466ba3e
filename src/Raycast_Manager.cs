/*
 * Each frame casts a ray from the main camera through the mouse position. A left click on a
 * "Goti"-tagged collider whose Goti_Status is in its action phase runs PerformMovement and then
 * deactivates this object. That stops further checks until something reactivates it.
 */
using UnityEngine;

public class Raycast_Manager : MonoBehaviour
{
    public Ray mouseToScreen;

    // Update is called once per frame
    void Update()
    {
        if (Camera.main != null)
        {
            mouseToScreen = Camera.main.ScreenPointToRay(Input.mousePosition);

            RaycastHit raycastHit;

            if (Physics.Raycast(mouseToScreen, out raycastHit))
            {
                
                if (raycastHit.collider.tag == "Goti")
                {
                    Debug.Log("inside goti");
                    // If the tagged collider has no Goti_Status, this is null and the next line
                    // throws.
                    Goti_Status activatableStatus = raycastHit.collider.GetComponent<Goti_Status>();

                    if(activatableStatus.actionPhase && Input.GetMouseButtonDown(0))
                    {
                        activatableStatus.PerformMovement();
                        
                        gameObject.SetActive(false);
                    }

                }

            }
        }
    }
}
