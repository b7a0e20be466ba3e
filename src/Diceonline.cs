using UnityEngine;

/// <summary>
/// The dice on the board: it tumbles while it rolls and then shows the rolled face.
/// </summary>
public class Diceonline : MonoBehaviour
{
    public Renderer diceR;

    // Rotations that turn faces 1 to 6 toward the camera.
    static readonly Vector3[] faces =
    {
        new Vector3(0f, 0f, 0f), new Vector3(-90f, 0f, 0f), new Vector3(0f, 0f, 90f),
        new Vector3(0f, 0f, -90f), new Vector3(90f, 0f, 0f), new Vector3(180f, 0f, 0f)
    };

    /// <summary>
    /// Called every frame while the dice rolls.
    /// </summary>
    public void RollDice()
    {
        transform.localRotation = Quaternion.Euler(Random.Range(0f, 360f), Random.Range(0f, 360f), Random.Range(0f, 360f));
    }

    public void StopDice(int n)
    {
        Vector3 f = faces[n - 1];
        transform.localRotation = Quaternion.Euler(f.x, f.y, f.z);
        Debug.Log("Dice shows " + n);
    }
}
