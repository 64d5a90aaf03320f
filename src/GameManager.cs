/*
 * Holds the shared score, high scores and coin count and loads them from PlayerPrefs on Start.
 * GameOverState freezes time, raises the records and writes them. Other scripts reach it through
 * the static Instance, which the constructor sets.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

	public static GameManager Instance;


	public int Scores;
	public int Highscores;
	public int HardcoreHighscores;
	public int Coins;

	public enum GameStates {Menu,Start,Run,Pause,GameOver};
	public GameStates _GameStates;

	public enum MenuStates {MainMenuUI,MainGameUI,HighscoreUI,HelpUI,GameOverUI,PauseUI,StoreUI};
	public MenuStates _MenuStates;



	private bool PlayerPrefsSaved;

	// Use this for initialization
	void Start () {
		_GameStates = GameStates.Menu;
		_MenuStates = MenuStates.MainMenuUI;


		// All four keys are seeded with 0 only when HighscoresKey is absent.
		if(!PlayerPrefs.HasKey("HighscoresKey"))
		{
			PlayerPrefs.SetInt("HighscoresKey",0);
			PlayerPrefs.SetInt("HardcoreHighscoreKey",0);
			PlayerPrefs.SetInt("CoinsKey",0);
			PlayerPrefs.SetInt("ScoreKey",0);
		}

		Highscores = PlayerPrefs.GetInt("HighscoresKey");
		HardcoreHighscores = PlayerPrefs.GetInt("HardcoreHighscoreKey");
		Coins = PlayerPrefs.GetInt("CoinsKey");
		Scores = PlayerPrefs.GetInt("ScoreKey");
		Debug.Log("Coins: "+Coins);

	}

	public GameManager(){
		Instance = this;
	}

	public void GameOverState(){
		// A timeScale of 0 halts time-scaled movement and WaitForSeconds coroutines until it is
		// set again.
		Time.timeScale = 0;

		if(Highscores < Scores)
		{
			Highscores = Scores;
		}

		// The hardcore record only moves while the hardcore button is on; the normal record moves
		// in either mode.
		if(UI.Instance._HardcoreBtnStatus == UI.HardcoreBtnStatus.on)
		{
			if(HardcoreHighscores < Scores)
			{
				HardcoreHighscores = Scores;
			}
		}

		// PlayerPrefsSaved is not cleared in this class, so only this object's first game over
		// writes; ScoreKey is not written here.
		if(!PlayerPrefsSaved)
		{
			PlayerPrefs.SetInt("HighscoresKey",Highscores);
			PlayerPrefs.SetInt("HardcoreHighscoreKey",HardcoreHighscores);
			PlayerPrefs.SetInt("CoinsKey",Coins);
			PlayerPrefs.Save();
			PlayerPrefsSaved = true;
		}

		_GameStates = GameStates.GameOver;
		_MenuStates = MenuStates.GameOverUI;
	}

}
