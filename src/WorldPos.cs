/*
 * Attaches a single public integer, worldPos, to a GameObject.
 */
using UnityEngine;

public class WorldPos : MonoBehaviour
{
    public int worldPos;
}
