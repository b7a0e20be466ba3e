/*
 * Runs the turn clock for a four-colour board game. Each frame, Update counts down the per-turn
 * timer and ends the turn when it reaches zero. It skips colours that Game_Manager reports as not
 * taken, and it shows whose turn it is on the turn text and the dice colour. CallEndTurn and
 * CallRepeatTurn start coroutines that refill the timer after an optional delay, and those
 * coroutines also clear any announcement set by GiveAnnouncement.
 */
using UnityEngine;

using System.Collections;
using System.Collections.Generic;

using UnityEngine.UI;


public class Turn_Manager : MonoBehaviour
{
    public static Turn_Manager instance;

    public float timePerTurn = 60f; 
    /// <summary>
    /// Values 1 to 4 stand for red, blue, green and yellow. EndTurn can push the value to 5, and
    /// Update wraps 5 back to 1.
    /// </summary>
    public byte currentTurn;

    public bool gameStarted;

    public Game_Manager gm;

    public float timer;
    public bool calledOnce;

    public Text turnTXT;

    /// <summary>
    /// Stops a second EndTurn from being queued while the timer sits at zero. EndTurn clears it
    /// again.
    /// </summary>
    public bool endturntimer;

    public Image TimerImage;
    public Text timerText;

    public Text diceOutputText;

    public Diceonline dc;

    public Button rollDiceBTN;  
    public Button rolldice;

   


    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        currentTurn = 1;
        diceOutputText.text = "-";  
    }

    bool givingAnnouncement = false;
    // Update is called once per frame
    void Update()
    {

        if (gameStarted)
        {
            if (!calledOnce)
            {
                timer = timePerTurn;
                calledOnce = true;
                Debug.Log("We started with red's turn"); 
            }



            if (timer >= 0)
            {
                timer -= Time.deltaTime; 
            }

            if (timer <= 0)
            {
                timer = 0;
            }

            // The clamp above holds the timer at exactly zero until EndTurn refills it, so without
            // the flag an end turn would be started every frame.
            if (timer == 0)
            {
                if (endturntimer == false)
                {
                    CallEndTurn(0f); 
                   
                    endturntimer = true;
                }
            }







            if (currentTurn == 5)
            {
                currentTurn = 1;
            }


            // These checks run in order within one frame, so several untaken colours can be
            // skipped at once. With red and blue untaken and green taken, 1 becomes 2 and then 3.
            // When yellow wraps to 1, red is not checked again until the next frame.
            if (gm.redTaken == false && currentTurn == 1)
            {
                currentTurn = 2;
                timer = timePerTurn; 
            }

            if (gm.blueTaken == false && currentTurn == 2)
            {
                currentTurn = 3;
                timer = timePerTurn;
            }

            if (gm.greenTaken == false && currentTurn == 3)
            {
                currentTurn = 4;
                timer = timePerTurn;
            }

            if (gm.yellowTaken == false && currentTurn == 4)
            {
                currentTurn = 1;
                timer = timePerTurn;
            }

            if (!givingAnnouncement)
            {
                if (currentTurn == 1)
                {
                    turnTXT.text = "Red's Turn";
                    dc.diceR.material.color = Color.red;
                }
                else if (currentTurn == 2)
                {
                    turnTXT.text = "Blue's Turn";
                    dc.diceR.material.color = Color.blue;
                }
                else if (currentTurn == 3)
                {
                    turnTXT.text = "Green's Turn";
                    dc.diceR.material.color = Color.green;
                }
                else if (currentTurn == 4)
                {
                    turnTXT.text = "Yellow's Turn";
                    dc.diceR.material.color = Color.yellow;
                }
                else if (currentTurn == 0)
                {
                    turnTXT.text = "No one's Turn";
                }
            }

            // The cast truncates, so 59.7 seconds shows as 59. The fill is the fraction of time
            // left, so 30 of 60 seconds gives 0.5.
            timerText.text = ((int)timer).ToString();
            TimerImage.fillAmount = timer / timePerTurn; 
           
        }
    }

    public void AllowRollDice(bool flag)
    {
        rollDiceBTN.interactable = flag;
        rolldice.interactable = flag; 
       
    }

    /// <summary>
    /// The message stays until EndTurn or RepeatTurn clears givingAnnouncement.
    /// </summary>
    public void GiveAnnouncement(string s)
    {
        givingAnnouncement = true;
        turnTXT.text = s;
    }


    public void GiveDiceOutput(string s)
    {
        diceOutputText.text = s;
    }

    public void CallEndTurn(float f)
    {
        StartCoroutine(EndTurn(f)); 
    }

    public void CallRepeatTurn(float f)
    {
        StartCoroutine(RepeatTurn(f)); 
    }

    IEnumerator EndTurn(float f)
    {
        yield return new WaitForSeconds(f);
        givingAnnouncement = false; 
        Debug.Log("\nEnding Turn");
        currentTurn++;
        Debug.Log(currentTurn + "'s turn");  
        timer = timePerTurn;
        endturntimer = false; 
       
    }

    IEnumerator RepeatTurn(float f)
    {

        yield return new WaitForSeconds(f);
        givingAnnouncement = false; 
        Debug.Log("\nRepeating last turn");
        timer = timePerTurn;
        // Only the client that owns ourPlayer's PhotonView resets its turn synchronization and
        // sets it back to the rollDice step. currentTurn is left unchanged, so the same colour
        // plays again.
        if (gm.ourPlayer.GetComponent<PhotonView>().isMine)
        {
            gm.ourPlayer.GetComponent<Turn_Synchronization>().MinorReset();

            gm.ourPlayer.GetComponent<Turn_Synchronization>().syncCurrentStatus = (int)Turn_Synchronization.typeOfTurns.rollDice;
        }



    }

    public void TakeMeOnTopOfOthers(Transform t)
    {
        // Moving the transform to the end of its siblings makes this UI element draw over the
        // others under the same parent.
        t.SetAsLastSibling(); 
    }


}
