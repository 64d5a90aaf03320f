using UnityEngine;

public class CameraFollow : MonoBehaviour {


	private GameObject PlayerTransform;

	// Use this for initialization
	void Start () {
		PlayerTransform = GameObject.FindGameObjectWithTag("Player");	
	}
	
	// Update is called once per frame
	void LateUpdate () {
		// Only x and z follow the player, so the camera height stays fixed and the camera does not
		// drop when the player falls.
		transform.position = new Vector3(PlayerTransform.transform.position.x, 
		                                 transform.position.y, 
		                                 PlayerTransform.transform.position.z);
	}
}
