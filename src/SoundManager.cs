/*
 * Plays one-shot effects through this object's AudioSource at SFX_Volume. Other scripts reach it
 * through the static Instance that the constructor sets.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	public static SoundManager Instance;

	public AudioClip ButtonSFX;
	public AudioClip ButtonErrorSFX;
	public AudioClip CoinSFX;
	public AudioClip PlayerDeathSFX;
	public AudioClip InputSFX;

	public float SFX_Volume = 1f;
	public float Music_Volume = 1f;


	public SoundManager(){
		Instance = this;
	}
	
	public void PlayButtonSFX(){
		audio.PlayOneShot(ButtonSFX, SFX_Volume);
	}
	
	public void PlayButtonErrorSFX(){
		audio.PlayOneShot(ButtonErrorSFX,SFX_Volume);
	}

	public void PlayCoinSFX(){
		audio.PlayOneShot(CoinSFX,SFX_Volume);
	}

	public void PlayerDeath(){
		audio.PlayOneShot(PlayerDeathSFX,SFX_Volume);
	}

	public void InputKlick(){
		// Tap clicks are 0.3 quieter: at the default 1.0 they play at 0.7.
		audio.PlayOneShot(InputSFX,SFX_Volume - 0.3f);
	}
}
