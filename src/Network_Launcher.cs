using System.Collections;
using UnityEngine;

/// <summary>
/// Connects to Photon and, once the entry fee is paid, joins a random room of the chosen size or
/// creates one; then spawns our player and opens the colour choice. Leaving the room brings the lobby
/// back.
/// </summary>
public class Network_Launcher : MonoBehaviour
{
    public GameObject lobby;
    public GameObject gamePanel;
    public Game_Manager gm;
    private byte maxPlayers;

    void Start()
    {
        PhotonNetwork.ConnectUsingSettings("1.0");
    }

    public void Play2Players()
    {
        Play(Game_Manager.gameType.Players2, 2);
    }

    public void Play4Players()
    {
        Play(Game_Manager.gameType.Players4, 4);
    }

    void Play(Game_Manager.gameType type, byte players)
    {
        if (string.IsNullOrEmpty(Money_handler.instance.Game_Money))
        {
            Debug.Log("Pay the entry fee first");
            return;
        }
        gm.currentGameType = type;
        gm.bettingAmt = int.Parse(Money_handler.instance.Game_Money);
        Money_handler.instance.Game_Money = "";
        maxPlayers = players;
        lobby.SetActive(false);
        // Game_Manager shows the waiting screen while the room is found.
        gamePanel.SetActive(true);
        PhotonNetwork.playerName = PlayerPrefs.GetString("PL_Name");
        PhotonNetwork.JoinRandomRoom(null, players);
    }

    void OnPhotonRandomJoinFailed()
    {
        Debug.Log("No free room of " + maxPlayers + ", so we create one");
        PhotonNetwork.CreateRoom(null, new RoomOptions() { MaxPlayers = maxPlayers }, null);
    }

    void OnJoinedRoom()
    {
        gm.ourPlayer = PhotonNetwork.Instantiate("Player", Vector3.zero, Quaternion.identity, 0);
        StartCoroutine(ShowColorsWhenFound());
    }

    IEnumerator ShowColorsWhenFound()
    {
        while (gm.allNS.Length != gm.noOfPlayers || System.Array.IndexOf(gm.allNS, null) >= 0)
        {
            yield return null;
        }
        // The others' colours arrive through serialization, within a second.
        yield return new WaitForSeconds(1f);
        gm.ShowColorChoose();
    }

    void OnLeftRoom()
    {
        gamePanel.SetActive(false);
        lobby.SetActive(true);
    }

    void OnDisconnectedFromPhoton()
    {
        PhotonNetwork.ConnectUsingSettings("1.0");
    }
}
