/*
 * Runs the online match for the local client, driven by Update each frame. Update polls the Photon
 * player list and, when the count changes and matches the Network_Synchronization objects in the
 * scene, refreshes names and pieces per colour. It shows a waiting screen until the room is full
 * and every player has picked a colour, then starts the Turn_Manager. It then watches for a won
 * status or for the room emptying, shows the result panel, and writes wins, losses and money to
 * PlayerPrefs once per match. Public UI handlers pass colour choice, dice, piece moves, replay and
 * disconnect to the local player's components.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Game_Manager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake to the most recently awoken manager, so other scripts reach this one
    /// through it.
    /// </summary>
    public static Game_Manager instance;
    public enum gameType { Players2, Players4}
    public bool waitingForPlayers;
    public GameObject redPieces, bluePieces, greenPieces, yellowPieces;
    public GameObject redpiece1, greenPiece1, yellowpiece1, bluepiece1;
    public GameObject colorChoosingInterface;
    public GameObject ourPlayer;
    /// <summary>
    /// Overwritten every frame in Update from the length of PhotonNetwork.playerList.
    /// </summary>
    public int noOfPlayers;
    public GameObject re, bl, gr, ye;
    [Space(15)]
    [Header("Not avilable")]
    public GameObject Red_not_avail;
    public GameObject Blue_not_avail;

    public GameObject Green_not_avail;
    public GameObject Yellow_not_avail;

    [Space(15)]
    private int tempPlayers;
    public Button redBTN, blueBTN, greenBTN, yellowBTN , redBTN1, blueBTN1 , YellowBTN1 , GreenBTN1;
    public Text redName, blueName, greenName, yellowName;
    /// <summary>
    /// tookWinningAmt makes the result branches write stats and money to PlayerPrefs once per
    /// match, even though those branches run every frame.
    /// </summary>
    private bool tookWinningAmt, winningoff;
    public gameType currentGameType;
    private PhotonPlayer[] allPs;
    /// <summary>
    /// Update replaces this with FindObjectsOfType whenever the player count differs from
    /// tempPlayers. Before that it is OnEnable's four-slot array with null entries, which is why
    /// the winner loops skip nulls.
    /// </summary>
    public Network_Synchronization[] allNS;
    public bool redTaken,blueTaken, greenTaken, yellowTaken;
    public GameObject waitingScr;
    public Turn_Manager tm;
    public Turn_Synchronization redPlayer, bluePlayer, greenPlayer, yellowPlayer;
    public bool calledOnce;
    public GameObject winningUI;
    /// <summary>
    /// Set once a won status has been handled, so the winner scan stops for the rest of the match.
    /// </summary>
    private bool stopCheckingForWinner;
    public Sprite[] allAvatars;
    public int  bettingAmt;
    private Text greetText, winText, loseText;
    private void Awake()
    {
        instance = this;
    }
    /// <summary>
    /// Resets board and UI state so a re-enabled manager begins a new match: all pieces hidden, no
    /// colour taken, turn manager at turn 1 and not started.
    /// </summary>
    private void OnEnable()
    {
        colorChoosingInterface.SetActive(false);
        redTaken = false;
        blueTaken = false;
        yellowTaken = false;
        greenTaken = false;
        redPieces.SetActive(false);
        redpiece1.SetActive(false);
        bluepiece1.SetActive(false);
        greenPiece1.SetActive(false);
        yellowpiece1.SetActive(false);
        bluePieces.SetActive(false);
        greenPieces.SetActive(false);
        yellowPieces.SetActive(false);
        winningUI.SetActive(false);
        // The result texts are found under winningUI by child names, so renaming those children
        // breaks these lookups.
        greetText = winningUI.transform.Find("Text_Greeting").GetComponent<Text>();
        winText = winningUI.transform.Find("Text_Wins").GetComponent<Text>();
        loseText = winningUI.transform.Find("Text_Losses").GetComponent<Text>();
        tookWinningAmt = false;
        tm.gameStarted = false;
        tm.currentTurn = 1;
        tm.calledOnce = false;
        stopCheckingForWinner = false;
        waitingForPlayers = false;
        calledOnce = false;
        // With an empty four-slot array and tempPlayers at zero, the first Update with any players
        // present triggers a rescan.
        allNS = new Network_Synchronization[4];
        tempPlayers = 0;
    }
    // Update is called once per frame
    void Update()
    {
        allPs = PhotonNetwork.playerList;
        noOfPlayers = allPs.Length;
        // A refresh happens only when both counts agree. If a new player's synchronization object
        // has not spawned yet, tempPlayers stays stale and the scan repeats next frame. Example:
        // playerList grows to 2 while one Network_Synchronization exists, so UpdateUI waits until
        // the second appears.
        if(tempPlayers != noOfPlayers)
        {
            allNS = FindObjectsOfType<Network_Synchronization>();
            Debug.Log("Since number of players has changed " + noOfPlayers + ", we shall update UI");
            Debug.Log("\n By here ns length is " + allNS.Length  +" and ps length " + allPs.Length);
            if(allNS.Length == noOfPlayers){
                tempPlayers = noOfPlayers;
                UpdateUI();
            }
        }
        // Two-player mode. The branches run in this order: waiting before start, lone survivor
        // after start, hiding the room once, then the colour-readiness check.
        if(currentGameType == gameType.Players2)
        {
            // Before the game starts, fewer than two players keeps the waiting screen up through
            // waitingForPlayers.
            if(allPs.Length < 2 && !tm.gameStarted)
            {
                waitingScr.transform.Find("Text").GetComponent<Text>().text = "Waiting For other players";
                waitingForPlayers = true;
            }
            else if (tm.gameStarted && allPs.Length < 2)
            {
                // After the start, fewer than two players means the opponent has left. The local
                // player gets a win and twice the bet, credited once through tookWinningAmt.
                AdMob_Manager.instance.HideBanner();
                winningUI.SetActive(true);
                greetText.text = "Congratulations!";
                Debug.Log("winnning amount 3421");
                if (!tookWinningAmt)
                {
                    Debug.Log("winnning amount ");
                    int w = PlayerPrefs.GetInt("PL_Wins");
                    w += 1;
                    PlayerPrefs.SetInt("PL_Wins", w);

                    int x = PlayerPrefs.GetInt("PL_Money" );
                    x = x + bettingAmt*2;
                    Debug.Log("We won " + bettingAmt * 2);
                    tookWinningAmt = true;
                    PlayerPrefs.SetInt("PL_Money", x);
                }
            }
            else if (tm.gameStarted && allPs.Length == 2 && !calledOnce)
            {
                // Once a full room has started, only the master client hides the room. calledOnce
                // keeps this from repeating every frame.
                if (ourPlayer.GetComponent<Network_Synchronization>().isMaster)
                {
                    ourPlayer.GetComponent<Network_Synchronization>().MakeRoomVisible(false);
                }
                calledOnce = true;
            }
            else if (allPs.Length == 2 && waitingForPlayers)
            {
                // Counts players whose colour flag is set, and starts the game when the count
                // equals the player count. Example: with two players both flagged, the count
                // reaches 2 on the second element and tm.gameStarted becomes true.
                int playersWithColor = 0;
                if (allNS.Length == noOfPlayers)
                {
                    foreach (Network_Synchronization ns in allNS)
                    {
                        if (ns.syncColorTaken)
                        {
                            playersWithColor++;
                        }
                        else
                        {
                            Debug.Log("Can't start game because some players are still picking color");
                        }
                        if (playersWithColor == noOfPlayers)
                        {
                            Debug.Log("Now all players have picked colors , so game must begin!");
                            waitingForPlayers = false;
                            tm.gameStarted = true;
                        }
                    }
                }
            }
            // Scans every frame until a won status is handled. Null entries are skipped, and the
            // length check avoids work before any scan has filled allNS.
            if(!stopCheckingForWinner && allNS.Length > 0)
            {
                foreach (Network_Synchronization ns in allNS)
                {
                    if ((ns != null && ns.GetComponent<Turn_Synchronization>().currentStatus == Turn_Synchronization.typeOfTurns.won))
                    {
                        Debug.Log("wonconditioncheck");
                        winningUI.SetActive(true);
                        AdMob_Manager.instance.HideBanner();
                        // The winner's colour is compared with ours. A match adds a win and twice
                        // the bet to PL_Money; otherwise a loss is counted and bettingAmt is added
                        // once. Example: bettingAmt 500 gives +1000 on a win and +500 on a loss.
                        if (ns.syncColor == ourPlayer.GetComponent<Network_Synchronization>().syncColor)
                        {
                            greetText.text = "Congratulations!";
                            if (!tookWinningAmt)
                            {
                               
                                int w = PlayerPrefs.GetInt("PL_Wins");
                                w += 1;
                                PlayerPrefs.SetInt("PL_Wins", w);

                                int x = PlayerPrefs.GetInt("PL_Money" );
                                x = x + bettingAmt*2;
                                Debug.Log("We won " + bettingAmt * 2);
                                tookWinningAmt = true;
                                PlayerPrefs.SetInt("PL_Money", x);
                            }
                        }
                        else
                        {
                            greetText.text = "Sorry!";
                            if (!tookWinningAmt)
                            {
                                int y = PlayerPrefs.GetInt("PL_Loss");
                                y += 1;
                                PlayerPrefs.SetInt("PL_Loss", y);

                                int z = PlayerPrefs.GetInt("PL_Money");
                                z = z + bettingAmt;
                                Debug.Log("We loss " + bettingAmt);
                                tookWinningAmt = true;
                                PlayerPrefs.SetInt("PL_Money", z);
                            }
                        }
                        // Labels show the totals after this match's update, read back from
                        // PlayerPrefs.
                        winText.text = PlayerPrefs.GetInt("PL_Wins" ).ToString();
                        loseText.text = PlayerPrefs.GetInt("PL_Loss").ToString();
                        stopCheckingForWinner = true;
                    }
                }
            }
        }
		else if (currentGameType == gameType.Players4) {
			// Four-player mode: waits until four players are present before the game can start.
			if (allPs.Length < 4 && !tm.gameStarted) {
				waitingScr.transform.Find ("Text").GetComponent<Text> ().text = "Waiting For other players";
				waitingForPlayers = true;
			} 
            else if (tm.gameStarted && allPs.Length < 2)
            {
                // After the start, this branch fires only when fewer than two players remain. With
                // two or three left, play continues until someone reaches won.
                Debug.Log("last 2 player");
                winningUI.SetActive(true);
                AdMob_Manager.instance.HideBanner();
                if (!tookWinningAmt)
                {
                    greetText.text = "Congratulations!";
                    Debug.Log("amount increase");
                    int w = PlayerPrefs.GetInt("PL_Wins" );
                    w += 1;
                    PlayerPrefs.SetInt("PL_Wins", w);

                    int x = PlayerPrefs.GetInt("PL_Money" );
                    x = x + bettingAmt*2;
                    Debug.Log("We won " + bettingAmt * 2);
                    tookWinningAmt = true;
                    PlayerPrefs.SetInt("PL_Money", x);
                }
            }
            else if (allPs.Length == 4 && waitingForPlayers)
            {
                // Same readiness rule as two-player mode: all four synchronized players must have
                // syncColorTaken set before tm.gameStarted is raised.
                int playersWithColor = 0;
                if (allNS.Length == noOfPlayers)
                {
                    foreach (Network_Synchronization ns in allNS)
                    {
                        if (ns.syncColorTaken)
                        {
                            playersWithColor++;
                        }
                        else
                        {
                            Debug.Log("Can't start game because some players are still picking color");
                        }
                        if (playersWithColor == noOfPlayers)
                        {
                            Debug.Log("Now all players have picked colors , so game must begin!");
                            waitingForPlayers = false;
                            tm.gameStarted = true;
                        }
                    }
                }
            }
            // Unlike the two-player branch, this scan has no length guard. An empty allNS simply
            // makes the loop do nothing.
            if (!stopCheckingForWinner )
            {
                Debug.Log("stopchecking6767");
                foreach (Network_Synchronization ns in allNS)
                {
                    Debug.Log("stopchecking7878");
                    if (ns != null && ns.GetComponent<Turn_Synchronization>().currentStatus == Turn_Synchronization.typeOfTurns.won)
                    {
                        Debug.Log("stopchecking");
                        winningUI.SetActive(true);
                        AdMob_Manager.instance.HideBanner();
                        if (ns.syncColor == ourPlayer.GetComponent<Network_Synchronization>().syncColor)
                        {
                            greetText.text = "Congratulations!";
                            if (!tookWinningAmt)
                            {
                                int w = PlayerPrefs.GetInt("PL_Wins" );
                                w += 1;
                                PlayerPrefs.SetInt("PL_Wins", w);

                                int x = PlayerPrefs.GetInt("PL_Money" );
                                x = x + bettingAmt*2;
                                Debug.Log("We won " + bettingAmt * 2);
                                tookWinningAmt = true;
                                PlayerPrefs.SetInt("PL_Money", x);
                            }
                        }
                        else
                        {
                            greetText.text = "Sorry!";
                            if (!tookWinningAmt)
                            {
                                int wl = PlayerPrefs.GetInt("PL_Loss" );
                                wl += 1;
                                PlayerPrefs.SetInt("PL_Loss", wl);
                                int x = PlayerPrefs.GetInt("PL_Money" );
                                x = x + bettingAmt;
                                Debug.Log("We loss " + bettingAmt );
                                tookWinningAmt = true;
                                PlayerPrefs.SetInt("PL_Money", x);
                            }
                        }
                        winText.text =  PlayerPrefs.GetInt("PL_Wins").ToString();
                        loseText.text = PlayerPrefs.GetInt("PL_Loss").ToString();
                        stopCheckingForWinner = true;
                    }
                }
            }
        }
        // The waiting screen follows waitingForPlayers every frame; the branches above set and
        // clear that flag.
        if (waitingForPlayers)
        {
            waitingScr.SetActive(true);
        }
        else
        {
            waitingScr.SetActive(false);
        }

    }
    /// <summary>
    /// First enables every colour button and hides every unavailable marker, then disables each
    /// colour already held by a synchronized player. Only free colours stay selectable: syncColor 1
    /// is red, 2 blue, 3 green, 4 yellow, and any other value blocks nothing.
    /// </summary>
    public void ShowColorChoose()
    {
      
            redName.gameObject.SetActive(false);
            blueName.gameObject.SetActive(false);
            greenName.gameObject.SetActive(false);
            yellowName.gameObject.SetActive(false);

            redBTN.interactable = true;
            blueBTN.interactable = true;
            greenBTN.interactable = true;
            yellowBTN.interactable = true;

            redBTN1.interactable = true;
            blueBTN1.interactable = true;

            YellowBTN1.interactable = true;
            GreenBTN1.interactable = true;

            Red_not_avail.SetActive(false);
            Blue_not_avail.SetActive(false);

            Green_not_avail.SetActive(false);
            Yellow_not_avail.SetActive(false);

            colorChoosingInterface.SetActive(true);
            // Every entry is dereferenced here, so this expects allNS to hold scanned objects
            // rather than OnEnable's empty slots.
            foreach (Network_Synchronization ns in allNS)
            {
                if (ns.syncColor == 1)
                {
                    redBTN.interactable = false;
                    redBTN1.interactable = false;
                    Red_not_avail.SetActive(true);
                }
                else if (ns.syncColor == 2)
                {
                    blueBTN.interactable = false;
                    blueBTN1.interactable = false;
                    Blue_not_avail.SetActive(true);
                }
                else if (ns.syncColor == 3)
                {
                    greenBTN.interactable = false;
                    GreenBTN1.interactable = false;
                    Green_not_avail.SetActive(true);
                }
                else if (ns.syncColor == 4)
                {
                    yellowBTN.interactable = false;
                    YellowBTN1.interactable = false;
                    Yellow_not_avail.SetActive(true);
                }
            }
        
        
    }
    /// <summary>
    /// Applies the colour name to the local player and marks it taken, which the readiness checks
    /// in Update count. It then asks every synchronized object to run Update_UI_RPC on all clients,
    /// and StartRPCAfter sends a second round after one second.
    /// </summary>
    public void UI_ChooseColorForOurPlayer(string c)
    {
        ourPlayer.GetComponent<Network_Synchronization>().ApplyColor(c);
        colorChoosingInterface.SetActive(false);
        ourPlayer.GetComponent<Network_Synchronization>().syncColorTaken = true;
        foreach (Network_Synchronization ns in allNS)
        {
            if (ns != null)
            {
                ns.GetComponent<PhotonView>().RPC("Update_UI_RPC", PhotonTargets.All);
            }
        }
        StartCoroutine(StartRPCAfter(1));
    }
    public void RollDiceForOurPlayer()
    {
        ourPlayer.GetComponent<Network_Synchronization>().StartRollingDice();
    }
    public void MovePieceForOurPlayer(string s)
    {
        ourPlayer.GetComponent<Turn_Synchronization>().MovePiece(s);
    }
    public void MainMenuForOurPlayer()
    {
        ourPlayer.GetComponent<Network_Synchronization>().DisconnectFromNetwork();
        Debug.Log("Player pressed main menu so he should disconnect");
        // Also resets piece_Script by calling its OnEnable directly through its instance.
        piece_Script.instance.OnEnable();
    }
    /// <summary>
    /// Only the loss counter changes; money and the result panel are left as they are.
    /// </summary>
    public void MakeOurPlayerLose()
    {
        int L = PlayerPrefs.GetInt("PL_Loss");
        L += 1;
        PlayerPrefs.SetInt("PL_Loss", L);
    }
    public void ReplayForOurPlayer()
    {
        ourPlayer.GetComponent<Network_Synchronization>().ReplayOnNetwork();
        Debug.Log("Player Pressed replay so he should not disconnect");
    }
    /// <summary>
    /// Reads the first noOfPlayers entries of allNS, which is why Update calls it only once
    /// allNS.Length equals noOfPlayers. For each recognised colour it shows the owner's Photon
    /// nickname, activates one of two piece sets and sets the taken flag. A set usedtouch flag
    /// selects redPieces for red, but selects the single-piece object for blue, green and yellow.
    /// </summary>
    public void UpdateUI()
    {
        for (int i = 0; i < noOfPlayers; i++)
        {
            Debug.Log("Checking syncColor on " + (i + 1) + ":" + allNS[i].photonView.owner.NickName);
            if (allNS[i].syncColor == 1)
            {
                Debug.Log("color found = " + 1);
                redName.gameObject.SetActive(true);
                redName.text = allNS[i].photonView.owner.NickName;
                if (usedtouch.instance.redevent)
                {
                    Debug.Log(usedtouch.instance.redevent);
                    redPieces.SetActive(true);
                    redTaken = true;
                }
                else
                {
                    Debug.Log("11");
                    redpiece1.SetActive(true);
                    redTaken = true;
                }

            }
            else if (allNS[i].syncColor == 2)
            {
                Debug.Log("color found = " + 2);
                blueName.gameObject.SetActive(true);
                blueName.text = allNS[i].photonView.owner.NickName;
                if (usedtouch.instance.blueevent)
                {
                    bluepiece1.SetActive(true);
                    blueTaken = true;
                }
                else
                {
                    bluePieces.SetActive(true);
                    blueTaken = true;
                }

            }
            else if (allNS[i].syncColor == 3)
            {
                Debug.Log("color found = " + 3);
                greenName.gameObject.SetActive(true);
                greenName.text = allNS[i].photonView.owner.NickName;
                if (usedtouch.instance.greenevent)
                {
                    greenPiece1.SetActive(true);
                    greenTaken = true;
                }
                else
                {
                    greenPieces.SetActive(true);
                    greenTaken = true;
                }

            }
            else if (allNS[i].syncColor == 4)
            {
                Debug.Log("color found = " + 4);
                yellowName.gameObject.SetActive(true);
                yellowName.text = allNS[i].photonView.owner.NickName;
                if (usedtouch.instance.yelloevent)
                {
                    yellowpiece1.SetActive(true);
                    yellowTaken = true;
                }
                else
                {
                    yellowPieces.SetActive(true);
                    yellowTaken = true;
                }

            }
            else
            {
                Debug.Log("No text update because syncColor was 0");
            }
        }
    }
    /// <summary>
    /// Waits f seconds, makes the room visible through the local player, then sends Update_UI_RPC
    /// to all clients from every non-null synchronized object.
    /// </summary>
    IEnumerator StartRPCAfter(float f)
    {
        yield return new WaitForSeconds(f);
        ourPlayer.GetComponent<Network_Synchronization>().MakeRoomVisible(true);
        foreach (Network_Synchronization ns in allNS)
        {
            if (ns != null)
            {
                ns.GetComponent<PhotonView>().RPC("Update_UI_RPC", PhotonTargets.All);
            }
        }
    }
    /// <summary>
    /// Waits f seconds and then rebuilds the colour labels and pieces through UpdateUI.
    /// </summary>
    IEnumerator Update_UI_After(float f)
    {
        Debug.Log("Update of UI delayed");
        yield return new WaitForSeconds(f);
        UpdateUI();
    }
    public void DisconnectMe(int mode)
    {
        Debug.Log("Disconnecting the local player");
    }
	/// <summary>
	/// Each colour click handler only activates its own object; nothing in this class deactivates
	/// those objects again.
	/// </summary>
	public void Redclick()
	{
		re.SetActive (true);
	}
	public void Blueclick()
	{
		bl.SetActive (true);
	}
	public void Yellowclick()
	{
		ye.SetActive (true);
	}
	public void Greenclick()
	{
		gr.SetActive (true);
	}
}
