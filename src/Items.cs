/*
 * On player contact a coin adds one to Coins, plays its sound, hides itself, shows its particle
 * object PS and is destroyed 3.2 s later.
 */
using UnityEngine;

public class Items : MonoBehaviour {

	public GameObject PS;


	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == "Player") {
			GameManager.Instance.Coins++;
			SoundManager.Instance.PlayCoinSFX();
			gameObject.collider.enabled = false;
			gameObject.renderer.enabled = false;
			gameObject.GetComponentInChildren<SpriteRenderer>().enabled = false;
			PS.SetActive(true);
			Destroy(gameObject,3.2f);
		
		}
	}
}
