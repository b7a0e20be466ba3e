/*
 * When enabled in an online game, shows the loading screen for a random few seconds, then always
 * asks the warning pop-up to show itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ArenaWaiting : MonoBehaviour
{  
    public GameObject LoadingScreen;
    void OnEnable()
    {
        if(Handler_forMul.instance.GameType == "Online")
        {                          
            // The integer overload of Range excludes its upper bound, so the wait is a whole 3 to
            // 9 seconds.
            StartCoroutine(StartTimer(UnityEngine.Random.Range(3,10)));
        }             
        Warning_pop_ups.instance.Show_warning_popUp();          
    }

    public IEnumerator StartTimer(float timer)
    {   
        LoadingScreen.SetActive(true); 
        yield return new WaitForSeconds(timer);
        LoadingScreen.SetActive(false);
    }
}
