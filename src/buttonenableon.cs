/*
 * Switches between two screens: onoff hides the main menu and shows quit and lobby, while offon
 * does the reverse.
 */
using UnityEngine;
using UnityEngine.UI;


public class buttonenableon : MonoBehaviour
{
    public GameObject mainmenu;
    public GameObject quit;
    public GameObject lobby;

	public void  onoff (){
		mainmenu.SetActive(false);
		quit.SetActive(true);
		lobby.SetActive(true);
	}
	public void  offon (){
		mainmenu.SetActive(true);
		quit.SetActive(false);
		lobby.SetActive(false);
	}
}
