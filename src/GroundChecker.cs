/*
 * Each frame casts a one-unit ray downward against layer 9 only and tells PlayerController whether
 * Ground-tagged geometry lies beneath.
 */
using UnityEngine;

public class GroundChecker : MonoBehaviour {

	private int layerMaskGround = (1 << 9);

	// Update is called once per frame
	void Update () {
		RaycastHit hit;
		
		if (Physics.Raycast (transform.position, -Vector3.up, out hit, 1, layerMaskGround)){
			if (hit.collider.tag == "Ground"){
				PlayerController.Instance.Grounded(true);
			}

		}
		else
		{
			PlayerController.Instance.Grounded(false);
		}
	}
}
