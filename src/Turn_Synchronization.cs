using UnityEngine;

/// <summary>
/// Runs a player's turns. On the client that owns it: the roll, then one move of a token that can
/// move, chosen by a move button or a tap. Every client applies the move through an RPC with the board
/// rules. currentStatus follows syncCurrentStatus, which the owner sends to the other clients.
/// </summary>
public class Turn_Synchronization : Photon.MonoBehaviour
{
    /// <summary>
    /// 2 (rollDice) is the status of a player about to roll; only the colour that has the turn acts on it.
    /// </summary>
    public enum typeOfTurns { notMyTurn, turnOver, rollDice, choosePiece, won }

    public typeOfTurns currentStatus;
    public int syncCurrentStatus;
    public bool hasRolledDice;
    public GameObject powPrefab;

    int dice;
    Network_Synchronization myNS;
    Turn_Manager myTM;
    Path_Manager myPM;
    static Raycast_Manager raycaster;

    void OnEnable()
    {
        myNS = GetComponent<Network_Synchronization>();
        myTM = FindObjectOfType<Turn_Manager>();
        myPM = FindObjectOfType<Path_Manager>();
        if (!raycaster)
        {
            raycaster = FindObjectOfType<Raycast_Manager>();
        }
    }

    void Update()
    {
        currentStatus = (typeOfTurns)syncCurrentStatus;
        if (!photonView.isMine || !myTM.gameStarted || currentStatus == typeOfTurns.won)
        {
            return;
        }

        bool myTurn = myTM.currentTurn == myNS.syncColor;
        if (!myTurn && currentStatus != typeOfTurns.notMyTurn)
        {
            // The turn has passed, by a move or by the timer: no roll or move is taken from now on.
            MinorReset();
            syncCurrentStatus = (int)typeOfTurns.notMyTurn;
        }
        else if (myTurn && currentStatus == typeOfTurns.notMyTurn)
        {
            MinorReset();
            syncCurrentStatus = (int)typeOfTurns.rollDice;
        }
        else if (myTurn && currentStatus == typeOfTurns.rollDice && hasRolledDice)
        {
            dice = myNS.syncDiceOutput;
            bool canMove = false;
            Transform[] pieces = Pieces(myNS.syncColor);
            for (int p = 0; p < 4; p++)
            {
                bool movable = CanMove(p);
                pieces[p].GetComponent<Goti_Status>().actionPhase = movable;
                canMove |= movable;
            }
            if (canMove)
            {
                raycaster.gameObject.SetActive(true);
            }
            syncCurrentStatus = (int)(canMove ? typeOfTurns.choosePiece : typeOfTurns.turnOver);
            photonView.RPC("DiceRolled", PhotonTargets.All, dice, canMove);
        }

        myTM.AllowRollDice(myTurn && syncCurrentStatus == (int)typeOfTurns.rollDice && !hasRolledDice && !myNS.rollingDice);
    }

    void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
        if (stream.isWriting)
        {
            stream.SendNext(syncCurrentStatus);
        }
        else
        {
            syncCurrentStatus = (int)stream.ReceiveNext();
        }
    }

    /// <summary>
    /// Clears the last roll and the move choice.
    /// </summary>
    public void MinorReset()
    {
        hasRolledDice = false;
        dice = 0;
        ClearChoice();
    }

    /// <summary>
    /// s is the piece number, 1 to 4. Only a token that the roll lets move is moved.
    /// </summary>
    public void MovePiece(string s)
    {
        int piece = int.Parse(s) - 1;
        if (currentStatus != typeOfTurns.choosePiece || myTM.currentTurn != myNS.syncColor || !CanMove(piece))
        {
            Debug.Log("Piece " + s + " can't move now");
            return;
        }
        currentStatus = typeOfTurns.turnOver;
        syncCurrentStatus = (int)typeOfTurns.turnOver;
        ClearChoice();
        photonView.RPC("MoveRPC", PhotonTargets.All, piece, dice);
    }

    void ClearChoice()
    {
        foreach (Transform t in Pieces(myNS.syncColor))
        {
            t.GetComponent<Goti_Status>().actionPhase = false;
        }
    }

    [PunRPC]
    void DiceRolled(int value, bool canMove)
    {
        myTM.GiveDiceOutput(value.ToString());
        if (!canMove)
        {
            myTM.GiveAnnouncement("No move possible");
            myTM.CallEndTurn(1f);
        }
    }

    /// <summary>
    /// Runs on every client. A token at its start comes out onto the first square; the last square is
    /// home. Landing on a shared square held by another colour sends that token back to its start.
    /// </summary>
    [PunRPC]
    void MoveRPC(int piece, int value)
    {
        int colour = myNS.syncColor;
        Transform[] path = Path(colour);
        Transform token = Pieces(colour)[piece];
        int from = Step(colour, piece);
        int to = from < 0 ? 0 : System.Math.Min(from + value, path.Length - 1);
        GlobalPosition gp = GlobalPosition.instance;

        WorldPos left = from < 0 ? null : path[from].GetComponent<WorldPos>();
        if (left && gp.Occupied_Positions_name[left.worldPos] == token.name)
        {
            gp.Occupied_Positions[left.worldPos] = false;
            gp.Occupied_Positions_name[left.worldPos] = null;
        }
        token.position = path[to].position;
        myTM.TakeMeOnTopOfOthers(token);

        WorldPos landed = path[to].GetComponent<WorldPos>();
        if (landed)
        {
            if (gp.Occupied_Positions[landed.worldPos])
            {
                SendHome(gp.Occupied_Positions_name[landed.worldPos], colour);
            }
            gp.Occupied_Positions[landed.worldPos] = true;
            gp.Occupied_Positions_name[landed.worldPos] = token.name;
        }

        bool allHome = true;
        for (int p = 0; p < 4; p++)
        {
            allHome &= Step(colour, p) == path.Length - 1;
        }
        if (allHome)
        {
            if (photonView.isMine)
            {
                syncCurrentStatus = (int)typeOfTurns.won;
            }
        }
        else if (value == 6)
        {
            myTM.CallRepeatTurn(1f);
        }
        else
        {
            myTM.CallEndTurn(1f);
        }
    }

    void SendHome(string tokenName, int mover)
    {
        GlobalPosition gp = GlobalPosition.instance;
        PositionManager pm = PositionManager.instance;
        string arena = Online_positions.instance.Arena_name;
        GameObject[][] tokens = { gp.Red, gp.Blue, gp.Green, gp.Yellow };
        GameObject[] spots = arena == "Graveyard" ? new[] { pm.Red1, pm.Blue1, pm.Green1, pm.Yellow1 }
            : arena == "Road" ? new[] { pm.Red2, pm.Blue2, pm.Green2, pm.Yellow2 }
            : new[] { pm.Red3, pm.Blue3, pm.Green3, pm.Yellow3 };
        for (int c = 0; c < 4; c++)
        {
            int i = System.Array.FindIndex(tokens[c], g => g.name == tokenName);
            if (i < 0 || c + 1 == mover)
            {
                continue;
            }
            Transform token = tokens[c][i].transform, spot = spots[c].transform.GetChild(i);
            token.localPosition = spot.localPosition;
            token.localRotation = spot.localRotation;
            GameObject pow = Instantiate(powPrefab, token.position, Quaternion.identity);
            pow.GetComponent<Pow_Script>().targetCam = Camera.main;
            Debug.Log(tokenName + " was sent back to its start");
        }
    }

    bool CanMove(int piece)
    {
        int step = Step(myNS.syncColor, piece);
        return step < 0 ? dice == 6 : step + dice < Path(myNS.syncColor).Length;
    }

    /// <summary>
    /// The square of the path that the token stands on, or -1 at its start spot.
    /// </summary>
    int Step(int colour, int piece)
    {
        Transform[] path = Path(colour);
        Transform token = Pieces(colour)[piece];
        for (int i = 0; i < path.Length; i++)
        {
            if (path[i].position == token.position)
            {
                return i;
            }
        }
        return -1;
    }

    Transform[] Path(int colour)
    {
        return colour == 1 ? myPM.redPath : colour == 2 ? myPM.bluePath : colour == 3 ? myPM.greenPath : myPM.yellowPath;
    }

    Transform[] Pieces(int colour)
    {
        return colour == 1 ? myPM.redPieces : colour == 2 ? myPM.bluePieces : colour == 3 ? myPM.greenPieces : myPM.yellowPieces;
    }
}
