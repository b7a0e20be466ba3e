/*
 * Swaps which of two objects is active, so a pair of buttons can show an on or off state.
 */
using UnityEngine;
using UnityEngine.UI;

public class buttondisable : MonoBehaviour
{
    public GameObject off,onnn;
    public void onoff()
    {
        off.SetActive(false);
        onnn.SetActive(true);

    }
    public void offon()
    {
        off.SetActive(true);
        onnn.SetActive(false);
    }
}
