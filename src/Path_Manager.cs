/*
 * Holds each color's path and piece transforms and switches which arena object is active.
 */
using UnityEngine;

public class Path_Manager : MonoBehaviour {

	public Transform[] redPath;
	public Transform[] bluePath;
	public Transform[] greenPath;
	public Transform[] yellowPath;

	public Transform[] redPieces;
	public Transform[] bluePieces;
	public Transform[] greenPieces;
	public Transform[] yellowPieces;
	public GameObject[] arenas;

	/// <summary>
	/// Turns every arena off, then turns arenas[i] on. Index 0 places the scene for the graveyard,
	/// 1 for the road, and any other index for the forest.
	/// </summary>
	public void SetArena(int i)
	{
        foreach (GameObject g in arenas)
		{
			g.SetActive (false);
			
		}

		arenas [i].SetActive (true);

        if (i == 0)
        {
            Online_positions.instance.Set_pos_graveyard();
        }
        else if (i == 1)
        {
            Online_positions.instance.Set_pos_road();
        }
        else
        {
            Online_positions.instance.Set_pos_forest();
           
        }
        
	}


}
