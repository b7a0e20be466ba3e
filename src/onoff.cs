/*
 * Draws a texture button at the fixed screen rect (150, 10, 50, 50). Each click toggles object a
 * off and on, and c is true while the last click hid it.
 */
using UnityEngine;

public class onoff : MonoBehaviour {

    public Texture btnTexture;
    public GameObject a;
    public bool c;

    void OnGUI ()
    {
        // Without a texture, this logs an error on every OnGUI call and draws nothing.
        if (!btnTexture)
        {
            Debug.LogError("Please assign a texture on the inspector");
            return;
        }
        if(GUI.Button(new Rect(150,10,50,50),btnTexture))
        {
            if(!c)
            {
                a.SetActive(false);
                c = true;
            }

            else
            {
                a.SetActive(true);
                c = false;
            }
            
        }
    }
}
