/*
 * Shows a warning pop-up on devices that report less than 2100 MB of system memory; the yes and no
 * buttons turn the three arena particle objects on or off, then hide the pop-up.
 */
using UnityEngine;

public class Warning_pop_ups : MonoBehaviour
{
    public static Warning_pop_ups instance;

    public GameObject Warning_pop_up_obj;
    public GameObject Grave_particle,Road_particle,Forest_particle;

    void Awake()
    {
        instance = this;
    }

    public void Show_warning_popUp()
    {
        // systemMemorySize is in megabytes, so a 2048 MB device gets the pop-up.
        if(SystemInfo.systemMemorySize < 2100)
        {
            Warning_pop_up_obj.SetActive(true);
        }
    }

    public void Hide_warning_popUp()
    {
        Warning_pop_up_obj.SetActive(false);
    }

    public void Yes_pressed()
    {
        Grave_particle.SetActive(true);
        Road_particle.SetActive(true);
        Forest_particle.SetActive(true);
        Hide_warning_popUp();
    }

    public void No_pressed()
    {
        Grave_particle.SetActive(false);
        Road_particle.SetActive(false);
        Forest_particle.SetActive(false);
        Hide_warning_popUp();
    }
}
