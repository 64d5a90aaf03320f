/*
 * Each path cube may carry a coin item and tints its material toward a score-dependent target
 * every frame. When the player leaves its trigger, it asks Levelgenerator for one more cube, then
 * falls and is destroyed. The colour bands read GameManager.Instance.Scores.
 */
using UnityEngine;
using System.Collections;
using System;


public class Cube : MonoBehaviour {

	public GameObject ItemPrefab;
	public float ItemSpwanChance = 0.9f;
	public float duration = 2;
	public Material[] mat;
	public Renderer rend;


	// Use this for initialization
	void Start () {
		// Random.value lies in 0 to 1, so with the default 0.9 an item spawns on about one cube in
		// ten, and never on the two start cubes.
		if(UnityEngine.Random.value > ItemSpwanChance && gameObject.name != "StartCubeChild" && gameObject.name != "StartCube")
		{					
			GameObject temp = (GameObject)Instantiate(ItemPrefab,
			                                          new Vector3(transform.position.x,transform.position.y + 1.25f,transform.position.z),
			                                          ItemPrefab.transform.rotation);
			
			temp.transform.parent = transform;

			temp.transform.rotation = ItemPrefab.transform.rotation;
			// The item ends 1.5 units above the cube: 1.25 at creation plus this 0.25.
			temp.transform.position = new Vector3(temp.transform.position.x,temp.transform.position.y + 0.25f,temp.transform.position.z);
		}

		rend = GetComponent<Renderer>();
		rend.material = mat[0];
	}

	void Update() {
		// Bands: 25–74 uses mat[1], 75–124 mat[2], 125–174 mat[3], and 175 and up mat[4]; below 25
		// it stays mat[0], so mat needs five entries.
		if(GameManager.Instance.Scores >= 25 && GameManager.Instance.Scores < 75)
		{
			rend.material.Lerp(gameObject.renderer.material,mat[1], Time.deltaTime);
		}

		else if(GameManager.Instance.Scores >= 75 && GameManager.Instance.Scores < 125)
		{
			rend.material.Lerp(gameObject.renderer.material,mat[2], Time.deltaTime);
		}
		
		else if(GameManager.Instance.Scores >= 125 && GameManager.Instance.Scores < 175)
		{
			rend.material.Lerp(gameObject.renderer.material,mat[3], Time.deltaTime);
		}
		
		else if(GameManager.Instance.Scores >= 175)
		{
			rend.material.Lerp(gameObject.renderer.material,mat[4], Time.deltaTime);
		}


	}

	void OnTriggerExit(Collider other){
		if(other.gameObject.tag == "Player")
		{
			StartCoroutine(WaitTime());
			Levelgenerator.Instance.GenerateLevel();

		}

	}
	
	IEnumerator WaitTime(){
		// The cube holds for 0.5 s, then falls under gravity and is removed 2 s later, 2.5 s after
		// the player left it.
		yield return new WaitForSeconds(0.5f);
		gameObject.rigidbody.isKinematic = false;
		gameObject.rigidbody.useGravity = true;
		Destroy(gameObject,2);


	}

}
