/*
 * On Start, creates one player from PlayerPrefab, 0.25 units below this object and with its
 * rotation; the constructor sets the static Instance.
 */
using UnityEngine;

public class SpawnPoint : MonoBehaviour {
	
	public GameObject PlayerPrefab;
	public static SpawnPoint Instance;

	public SpawnPoint(){
		Instance = this;
	}

	// Use this for initialization
	void Start () {
		SpawnPlayer();
	}

	public void SpawnPlayer(){
		Instantiate(PlayerPrefab,
		                                  new Vector3(transform.position.x,
		            						transform.position.y - 0.25f,
		            						transform.position.z),
		                                  transform.rotation);
	}

}
