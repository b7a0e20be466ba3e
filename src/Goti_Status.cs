using UnityEngine;

/// <summary>
/// On each token. actionPhase is set while a tap on this token may move it.
/// </summary>
public class Goti_Status : MonoBehaviour
{
    public bool actionPhase;
    [Tooltip("1 to 4, the token's number within its colour")]
    public string pieceNumber;

    public void PerformMovement()
    {
        Game_Manager.instance.MovePieceForOurPlayer(pieceNumber);
    }
}
