/*
 * When a room is joined, only the master client spawns six "Physics Box" scene objects, in two
 * columns of three at x = -4.5 and x = 4.5, with y stepping from 5.5 down to 3.5.
 */
using UnityEngine;

/// <summary>
/// シーンを切り替えても存在するシーン依存でないオブジェクトを追加する
/// </summary>
public class Demo2DJumpAndRun : MonoBehaviour
{
	void OnJoinedRoom()
	{
		if (!PhotonNetwork.isMasterClient)
			return;   // プレイヤーが２人入ってしまう場合がある。masterClient(P1)だけ生成すれば、シーン切り替えても存続できる

		// Scene objects belong to the room rather than to the joining player; each call passes
		// group 0 and no instantiation data.
		PhotonNetwork.InstantiateSceneObject("Physics Box", new Vector3(-4.5f, 5.5f, 0f), Quaternion.identity, 0, null);
		PhotonNetwork.InstantiateSceneObject("Physics Box", new Vector3(-4.5f, 4.5f, 0f), Quaternion.identity, 0, null);
		PhotonNetwork.InstantiateSceneObject("Physics Box", new Vector3(-4.5f, 3.5f, 0f), Quaternion.identity, 0, null);
		PhotonNetwork.InstantiateSceneObject("Physics Box", new Vector3(4.5f, 5.5f, 0f), Quaternion.identity, 0, null);
		PhotonNetwork.InstantiateSceneObject("Physics Box", new Vector3(4.5f, 4.5f, 0f), Quaternion.identity, 0, null);
		PhotonNetwork.InstantiateSceneObject("Physics Box", new Vector3(4.5f, 3.5f, 0f), Quaternion.identity, 0, null);
	}
}
