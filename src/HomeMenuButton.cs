using UnityEngine;

/// <summary>
/// This is an empty component with no behaviour.
/// </summary>
public class HomeMenuButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
