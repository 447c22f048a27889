using UnityEngine;

/// <summary>
/// Moves the player and the camera to the same position and rotation as the chosen spawn point.
/// SpawnPointID must be a valid index into Spawnpoints.
/// </summary>
public class SpawnManager : MonoBehaviour {

	public GameObject ActiveCamera;

	public GameObject Player;

	public GameObject[] Spawnpoints;


	public void SpawnAtPlace(int SpawnPointID)
	{
		Player.transform.position = Spawnpoints [SpawnPointID].transform.position;
		Player.transform.rotation = Spawnpoints [SpawnPointID].transform.rotation;

		ActiveCamera.transform.position = Spawnpoints [SpawnPointID].transform.position;
		ActiveCamera.transform.rotation = Spawnpoints [SpawnPointID].transform.rotation;
	}
}
