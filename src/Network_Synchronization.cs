/*
 * A networked component, one per player, that syncs color, dice result, arena index and master
 * flag over Photon and drives online dice rolls. On enable, only the owning client caches the
 * scene managers. The master client hides the room and takes the arena from a rotating stored
 * index, while other clients wait a second and copy the arena from whichever instance reports
 * being master. A roll runs from StartRollingDice through Update, which picks a face every frame,
 * to StopRollingDice, which freezes the last face after two seconds and marks the turn as rolled.
 */
using UnityEngine;
using Photon;
using UnityEngine.UI;
using System.Collections;


public class Network_Synchronization : Photon.MonoBehaviour {

	/// <summary>
	/// Awake overwrites this, so with several players' instances in one scene only the last one to
	/// wake is kept.
	/// </summary>
	public static Network_Synchronization instance;
   
   
	/// <summary>
	/// The final face, 1 to 6, written by StopRollingDice and streamed to the other clients.
	/// </summary>
	public byte syncDiceOutput;
	[Tooltip("1 for Red, 2 for blue, 3 for green, 4 for yellow")]
	public byte syncColor;
	public bool syncColorTaken;
	public string syncCountry; //country name
	public Sprite syncIMG;//country Image
	public int syncArena; //Arena online to path manager

    private Transform thisTransform;

	public Game_Manager gmMine;
	public Diceonline online;
	Turn_Synchronization myTS;

	public float diceRollSpeed=10f;
	public bool rollingDice;
	[HideInInspector]
	public int i;

	/// <summary>
	/// Streamed to other clients, so remote copies report whether their owner is master;
	/// SearchMaster relies on this.
	/// </summary>
	public bool isMaster;
	Path_Manager myPM;

	public byte syncSpriteIndex;
	private byte[] syncIMGData;

	Turn_Manager myTM;

	void Awake()
	{
		instance = this;
	}

	void OnEnable()
	{

		thisTransform = transform;
		// Only the owner initializes here; remote copies get their synced fields from
		// OnPhotonSerializeView.
		if (photonView.isMine)
		{
			
			syncColor = 0;
			syncColorTaken = false;
			syncCountry = PlayerPrefs.GetString("PL_Country_Name");


			gmMine = FindObjectOfType<Game_Manager>();
			online = FindObjectOfType<Diceonline>();
			myTS = GetComponent<Turn_Synchronization>();
			myPM = FindObjectOfType<Path_Manager>();
			myTM = FindObjectOfType<Turn_Manager>();

			syncCountry = PlayerPrefs.GetString("PL_Country_Name");

			if (PhotonNetwork.isMasterClient)
			{
				print("master");
				isMaster = true;
			}
		

			if (isMaster)
			{
				print("master34343343");
				MakeRoomVisible(false);
				
			}

            
			if (isMaster)

			{
                // Arenas rotate on each hosted match: the stored index is used now, then the next
                // one is saved. Example: 2, the last arena, is used, then 0 is stored.
                syncArena = PlayerPrefs.GetInt("last_Arena_Online");
                print("-------------> "+ syncArena);
				myPM.SetArena(syncArena);
				int nextArena = syncArena + 1;
				Debug.Log("last arean online");

				if (nextArena == 3)
					nextArena = 0;

                PlayerPrefs.SetInt("last_Arena_Online",nextArena);

				
			}



			if (!isMaster)
			{
				// Non-master clients ignore their own stored index and read the arena from the
				// master's instance one second later.
				StartCoroutine(SearchMaster(1.0f));
				Debug.Log("last arean offline");
			}




			myTM = FindObjectOfType<Turn_Manager>();
			syncCountry = PlayerPrefs.GetString("PL_Country_Name");
			gmMine = FindObjectOfType<Game_Manager>();
			myTS = GetComponent<Turn_Synchronization>();

			if (PhotonNetwork.isMasterClient)
			{
				isMaster = true;
			}
		}
	}
	// Update is called once per frame
	void Update () {

		if (photonView.isMine)
		{
			if (rollingDice)
			{
				// Holding a number key from 1 to 6 during a roll forces that face; otherwise
				// Random.Range(1, 7) draws 1 to 6, because its int upper bound is exclusive.
				if (Input.GetKey (KeyCode.Alpha1)) {
					i = 1;

				}else if (Input.GetKey (KeyCode.Alpha2)) {
					i = 2;

				}else if (Input.GetKey (KeyCode.Alpha3)) {
					i = 3;

				}else if (Input.GetKey (KeyCode.Alpha4)) {
					i = 4;

				}else if (Input.GetKey (KeyCode.Alpha5)) {
					i = 5;

				}else if (Input.GetKey (KeyCode.Alpha6)) {
					i = 6;

				}else{
					i = Random.Range(1, 7);

				}


			}

			if (rollingDice)
			{
				// The visual roll is triggered every frame while rolling, in addition to the
				// single call in StartRollingDice.
				online.RollDice ();
			

			}
		}
	}

	void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
	{
		// Reads must match writes in order and type: byte, bool, byte, int, bool, then four bools
		// from usedtouch.instance. Changing one side without the other breaks the casts.
		if (stream.isWriting)
		{

			stream.SendNext (syncColor);
			stream.SendNext (syncColorTaken);
			stream.SendNext (syncDiceOutput);
			stream.SendNext (syncArena);
			stream.SendNext (isMaster);
			stream.SendNext (usedtouch.instance.redevent);
			stream.SendNext (usedtouch.instance.greenevent);
			stream.SendNext (usedtouch.instance.blueevent);
			stream.SendNext (usedtouch.instance.yelloevent);


		}


		if (stream.isReading)
		{

			syncColor = (byte)stream.ReceiveNext () ;
			syncColorTaken = (bool)stream.ReceiveNext ();
			syncDiceOutput = (byte)stream.ReceiveNext();
			syncArena = (int)stream.ReceiveNext ();
			isMaster = (bool)stream.ReceiveNext ();

		usedtouch.instance.redevent = (bool) stream.ReceiveNext();
		usedtouch.instance.greenevent = (bool) stream.ReceiveNext();
		usedtouch.instance.blueevent = (bool) stream.ReceiveNext();
		usedtouch.instance.yelloevent = (bool) stream.ReceiveNext();

		}
	}


	/// <summary>
	/// Maps a name to the code from the tooltip, for example "Green" to 3; any other string leaves
	/// syncColor unchanged and is only logged.
	/// </summary>
	public void ApplyColor(string s)
	{

		switch (s)
		{
		case "Red":
			syncColor = 1;
			break;
		case "Blue":
			syncColor = 2;
			break;
		case "Green":
			syncColor = 3;
			break;
		case "Yellow":
			syncColor = 4;
			break;
		default:
			Debug.Log("Invalid color string passed in chooseColor");
			break;
		}

	}




	[PunRPC]
	public void Update_UI_RPC()
	{
		// When the RPC arrives, only the owner's copy refreshes the game UI.
		if (photonView.isMine)
		gmMine.UpdateUI();
	}

	public void StartRollingDice()
	{
		rollingDice = true;
		online.RollDice ();
		StartCoroutine (StopRollingDice (2.0f));
	}

	/// <summary>
	/// After f seconds the current i becomes the result; for example, if the last frame drew 4,
	/// syncDiceOutput becomes 4 and online.StopDice receives 4.
	/// </summary>
	IEnumerator StopRollingDice(float f)
	{
		yield return new WaitForSeconds (f);
		syncDiceOutput = (byte)i;

		StopDice ();
	
		rollingDice = false;

		myTS.hasRolledDice = true;


	}

	public void MakeRoomVisible(bool flag)
	{
		PhotonNetwork.room.IsVisible = flag;
		Debug.Log("We just changed the visibility of room to "+flag);
	}

	public void StopDice()
	{
		rollingDice = false;
		Debug.Log ("stopdice");
		Debug.Log (syncDiceOutput);
		online.StopDice(syncDiceOutput);


	}


#region ARENAS


		IEnumerator SearchMaster(float f)
		{
			yield return new WaitForSeconds (f);

			// Every instance found with isMaster set applies its arena, so if several report
			// master, the last one in the array decides.
			Network_Synchronization[] allNS = FindObjectsOfType<Network_Synchronization>();


		
			foreach (Network_Synchronization ns in allNS)
			{
				if (ns.isMaster)
				{
					 myPM.SetArena(ns.syncArena);
				   Debug.Log("last ");
				}
			}

			Debug.Log ("We successfuly setted the arena on non master players!");

		}

	#endregion

	public void DisconnectFromNetwork()
	{

		StartCoroutine(DisconnectMe());


	}

	/// <summary>
	/// Quitting counts as a loss: PL_Loss is incremented before the disconnect starts.
	/// </summary>
	public void QuitMatch()
	{

		int loses = PlayerPrefs.GetInt ("PL_Loss");

		loses++;

		PlayerPrefs.SetInt ("PL_Loss", loses);

		StartCoroutine(DisconnectMe());



	}
		/// <summary>
		/// Polls once per frame until PhotonNetwork.connected turns false, then hands control to
		/// Game_Manager with code 1.
		/// </summary>
		IEnumerator DisconnectMe()
	{
		
		PhotonNetwork.Disconnect ();
		while (PhotonNetwork.connected)
			yield return null;
		gmMine.DisconnectMe (1);



	}

	/// <summary>
	/// Replay leaves the room without waiting for it to finish and passes code 2 to Game_Manager.
	/// </summary>
	public void ReplayOnNetwork()
	{
		PhotonNetwork.LeaveRoom ();
		gmMine.DisconnectMe (2);
	}
}
