/*
 * Keeps one music object alive across scene loads by destroying any later copy in Awake, and on
 * Start plays or stops BGMusic according to _BGM.
 */
using UnityEngine;

public class BGMmanager : MonoBehaviour {

	private static BGMmanager instanceRef;
	public AudioSource BGMusic;


	public enum BGM {On,Off}
	public BGM _BGM;



	void Awake(){
		if(instanceRef == null)
		{
			instanceRef = this;
			DontDestroyOnLoad(gameObject);
		}
		
		else
		{
			DestroyImmediate(gameObject);
		}	
	}

	// Use this for initialization
	void Start () {
		PlayBackgroundMusic();
	}

	void PlayBackgroundMusic(){
		if(_BGM == BGM.On){
			BGMusic.Play();
		}

		else if(_BGM == BGM.Off){
			BGMusic.Stop();
		}
	}
}
