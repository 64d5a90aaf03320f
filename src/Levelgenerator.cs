/*
 * Lays the path of cubes: Start places the start cube and fifty cubes after it, and each
 * GenerateLevel call extends the path by one step from LastPos.
 */
using UnityEngine;

public class Levelgenerator : MonoBehaviour {

	public static Levelgenerator Instance;
	public GameObject CubePrefab;
	public GameObject StartCubePrefab;
	private Vector3 LastPos;

	public Levelgenerator(){
		Instance = this;
	}

	// Use this for initialization
	void Start () {
		GameObject temp = (GameObject) Instantiate(StartCubePrefab, new Vector3(StartCubePrefab.transform.position.x, StartCubePrefab.transform.position.y,StartCubePrefab.transform.position.z),StartCubePrefab.transform.rotation);
		temp.name = "StartCube";
		LastPos = new Vector3(0,0,0);



		// The lookup uses the name set just above, so the start cube's position seeds LastPos.
		GameObject start = GameObject.Find("StartCube");

		LastPos	= new Vector3(start.transform.position.x,start.transform.position.y,start.transform.position.z);

		
		for(int i =0; i<50; i++){
			GenerateLevel();
		}


	}

	public void GenerateLevel(){


		string[] directions = new string[]{"Left","Up"};
		
		// Integer Random.Range excludes its maximum, so 0 or 1 is picked with equal odds.
		string dir = directions[Random.Range(0,directions.Length)];
		
	
			
			if(dir == "Up")
			{
				// Up steps one unit along −x and Left one unit along −z, the same axes
				// PlayerController moves along.
				LastPos = new Vector3(LastPos.x - 1, LastPos.y, LastPos.z);
			}
			
			else if(dir == "Left")
			{
				LastPos = new Vector3(LastPos.x, LastPos.y, LastPos.z - 1);
			}

		
		GameObject temp;
		temp = (GameObject)Instantiate(CubePrefab, new Vector3(LastPos.x,LastPos.y,LastPos.z), transform.rotation);



	}

}
