/*
 * Provides off, which deactivates both assigned objects, a and b, at once.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
public class lobbyoff : MonoBehaviour
{
    public GameObject a;
	public GameObject b;
    public void off()
    {
        a.SetActive(false);
        b.SetActive(false);
        }
}
