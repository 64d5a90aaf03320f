/*
 * Runs the game's menu screens and HUD from one MonoBehaviour. Awake finds the named button
 * objects, Start attaches a handler to each and hides every panel, and Update shows the panel that
 * matches GameManager's menu state while refreshing the score and coin text. Handlers never toggle
 * panels themselves: they set GameManager's menu and game states (and Time.timeScale), and the
 * next Update shows the result. Each touch handler has a parameterless "Joy" twin with the same
 * body. Store clicks go to StoreManager, and the hardcore checkbox stores its state in PlayerPrefs
 * and sets PlayerController's HardcoreMulti.
 */
using UnityEngine;

public class UI : MonoBehaviour
{
	public enum JoyMenuUI
	{
		MainMenuUI,
		HelpUI,
		HighscoreUI,
		MainGameUI,
		GameOverUI,
		PauseUI,
		StoreUI
	}

	/// <summary>
	/// Two-state value for the hardcore checkbox; OnHardcore and OnHardcoreJoy flip between the
	/// states, and CheckLastHardcoreStatus can only move it to on.
	/// </summary>
	public enum HardcoreBtnStatus
	{
		off,
		on
	}

	/// <summary>
	/// Instance is set in the constructor, not in Awake, so it is assigned as soon as Unity creates
	/// the component; if more than one UI exists, the last one created replaces the others.
	/// </summary>
	public UI()
	{
		UI.Instance = this;
	}

	/// <summary>
	/// GameObject.Find only returns active objects, so every named button must be active when Awake
	/// runs. The lookups happen here because Start then deactivates the panels that hold these
	/// buttons. A missing or inactive name makes Find return null, and the chained GetComponent
	/// call then throws.
	/// </summary>
	private void Awake()
	{
		this.m_btnPlay = GameObject.Find("btnPlay").GetComponent<Buttons>();
		this.m_btnHelp = GameObject.Find("btnHelp").GetComponent<Buttons>();
		this.m_btnHighscore = GameObject.Find("btnHighscore").GetComponent<Buttons>();
		this.m_btnStore = GameObject.Find("btnStore").GetComponent<Buttons>();
		this.m_btnPause = GameObject.Find("btnPause").GetComponent<Buttons>();
		this.m_btnResume = GameObject.Find("btnResume").GetComponent<Buttons>();
		this.m_btnHome_Help = GameObject.Find("btnMainMenu_Help").GetComponent<Buttons>();
		this.m_btnHome_Store = GameObject.Find("btnMainMenu_Store").GetComponent<Buttons>();
		this.m_btnHome_Highscore = GameObject.Find("btnMainMenu_Highscore").GetComponent<Buttons>();
		this.m_btnHome_Pause = GameObject.Find("btnMainMenu_Pause").GetComponent<Buttons>();
		this.m_btnHome_GameOver = GameObject.Find("btnMainMenu_GameOver").GetComponent<Buttons>();
		this.m_btnHardcore = GameObject.Find("btnHardcore").GetComponent<Buttons>();
		this.m_btnItem0 = GameObject.Find("btnItem0").GetComponent<Buttons>();
		this.m_btnItem1 = GameObject.Find("btnItem1").GetComponent<Buttons>();
		this.m_btnItem2 = GameObject.Find("btnItem2").GetComponent<Buttons>();
		this.m_btnItem3 = GameObject.Find("btnItem3").GetComponent<Buttons>();
		this.m_btnItem4 = GameObject.Find("btnItem4").GetComponent<Buttons>();
		this.m_btnItem5 = GameObject.Find("btnItem5").GetComponent<Buttons>();
		this.m_btnItem6 = GameObject.Find("btnItem6").GetComponent<Buttons>();
		this.m_btnItem7 = GameObject.Find("btnItem7").GetComponent<Buttons>();
		this.m_btnItem8 = GameObject.Find("btnItem8").GetComponent<Buttons>();
	}

	/// <summary>
	/// Handlers are attached before the panels are hidden, and all seven panels are turned off here
	/// so that nothing is visible until Update turns one on for the current menu state.
	/// </summary>
	private void Start()
	{
		// The main-menu highscore label is filled once here and never again, unlike the score and
		// coin labels, which Update refreshes every frame.
		this.HighscoreText.text = "Highscore: " + GameManager.Instance.Highscores;
		this.m_btnPlay.AddClickEvent(this.OnPlay);
		this.m_btnHelp.AddClickEvent(this.OnHelp);
		this.m_btnHighscore.AddClickEvent(this.OnHighscore);
		this.m_btnStore.AddClickEvent(this.OnStore);
		this.m_btnPause.AddClickEvent(this.OnPause);
		this.m_btnResume.AddClickEvent(this.OnResume);
		this.m_btnHome_Help.AddClickEvent(this.OnMainMenu);
		this.m_btnHome_Store.AddClickEvent(this.OnMainMenu);
		this.m_btnHome_Highscore.AddClickEvent(this.OnMainMenu);
		this.m_btnHome_Pause.AddClickEvent(this.OnMainMenu);
		this.m_btnHome_GameOver.AddClickEvent(this.OnMainMenuGameOver);
		this.m_btnHardcore.AddClickEvent(this.OnHardcore);
		this.m_btnItem0.AddClickEvent(this.OnItem0);
		this.m_btnItem1.AddClickEvent(this.OnItem1);
		this.m_btnItem2.AddClickEvent(this.OnItem2);
		this.m_btnItem3.AddClickEvent(this.OnItem3);
		this.m_btnItem4.AddClickEvent(this.OnItem4);
		this.m_btnItem5.AddClickEvent(this.OnItem5);
		this.m_btnItem6.AddClickEvent(this.OnItem6);
		this.m_btnItem7.AddClickEvent(this.OnItem7);
		this.m_btnItem8.AddClickEvent(this.OnItem8);
		this.GameOverUI.SetActive(false);
		this.HelpUI.SetActive(false);
		this.HighscoreUI.SetActive(false);
		this.MainGameUI.SetActive(false);
		this.MainMenuUI.SetActive(false);
		this.PauseUI.SetActive(false);
		this.StoreUI.SetActive(false);
		// The hardcore checkbox starts hidden; only the main-menu branch of Update shows it, and
		// only when HardcoremodeActive is true.
		this.Hardcoremode.SetActive(false);
		// A stored Item8 value of 1 makes the checkbox available. Any other value, including an
		// absent key (0), leaves HardcoremodeActive as it was; nothing here sets it back to false.
		this.HardcoremodeINT = PlayerPrefs.GetInt("Item8");
		if (this.HardcoremodeINT == 1)
		{
			this.HardcoremodeActive = true;
		}
	}

	private void Update()
	{
		// Concatenating with an empty string turns the numbers into text, for example a score of
		// 42 becomes "42".
		this.ScoreText.text = string.Empty + GameManager.Instance.Scores;
		this.CoinsText.text = string.Empty + GameManager.Instance.Coins;

		// Every branch sets all seven panels, so a handler only has to change _MenuStates. If the
		// state matches none of the branches, the panels keep whatever they showed last.
		if (GameManager.Instance._MenuStates == GameManager.MenuStates.GameOverUI) {
			this.GameOverUI.SetActive (true);
			this.HelpUI.SetActive (false);
			this.HighscoreUI.SetActive (false);
			this.MainGameUI.SetActive (false);
			this.MainMenuUI.SetActive (false);
			this.PauseUI.SetActive (false);
			this.StoreUI.SetActive (false);
			// Both game-over labels are rewritten every frame while this state holds, so they show
			// GameManager's current values.
			this.GameOverHighscore.text = string.Empty + GameManager.Instance.Highscores;
			this.GameOverScore.text = string.Empty + GameManager.Instance.Scores;
		} else if (GameManager.Instance._MenuStates == GameManager.MenuStates.HelpUI) {
			this.GameOverUI.SetActive (false);
			this.HelpUI.SetActive (true);
			this.HighscoreUI.SetActive (false);
			this.MainGameUI.SetActive (false);
			this.MainMenuUI.SetActive (false);
			this.PauseUI.SetActive (false);
			this.StoreUI.SetActive (false);
		} else if (GameManager.Instance._MenuStates == GameManager.MenuStates.HighscoreUI) {
			this.GameOverUI.SetActive (false);
			this.HelpUI.SetActive (false);
			this.HighscoreUI.SetActive (true);
			this.MainGameUI.SetActive (false);
			this.MainMenuUI.SetActive (false);
			this.PauseUI.SetActive (false);
			this.StoreUI.SetActive (false);
		} else if (GameManager.Instance._MenuStates == GameManager.MenuStates.MainGameUI) {
			this.GameOverUI.SetActive (false);
			this.HelpUI.SetActive (false);
			this.HighscoreUI.SetActive (false);
			this.MainGameUI.SetActive (true);
			this.MainMenuUI.SetActive (false);
			this.PauseUI.SetActive (false);
			this.StoreUI.SetActive (false);
		} else if (GameManager.Instance._MenuStates == GameManager.MenuStates.MainMenuUI) {
			this.GameOverUI.SetActive (false);
			this.HelpUI.SetActive (false);
			this.HighscoreUI.SetActive (false);
			this.MainGameUI.SetActive (false);
			this.MainMenuUI.SetActive (true);
			this.PauseUI.SetActive (false);
			this.StoreUI.SetActive (false);
			// No branch ever hides Hardcoremode, so once it is shown here it stays active after
			// the menu state changes.
			if (this.HardcoremodeActive) {
				this.Hardcoremode.SetActive (true);
			}
		} else if (GameManager.Instance._MenuStates == GameManager.MenuStates.PauseUI) {
			this.GameOverUI.SetActive (false);
			this.HelpUI.SetActive (false);
			this.HighscoreUI.SetActive (false);
			this.MainGameUI.SetActive (false);
			this.MainMenuUI.SetActive (false);
			this.PauseUI.SetActive (true);
			this.StoreUI.SetActive (false);
		} else if (GameManager.Instance._MenuStates == GameManager.MenuStates.StoreUI) {
			this.GameOverUI.SetActive (false);
			this.HelpUI.SetActive (false);
			this.HighscoreUI.SetActive (false);
			this.MainGameUI.SetActive (false);
			this.MainMenuUI.SetActive (false);
			this.PauseUI.SetActive (false);
			this.StoreUI.SetActive (true);
		}

		// The saved checkbox state is restored on the first Update rather than in Start. The flag
		// makes sure this happens only once per scene load.
		if (!this.checkedHardcorestatus) {
			this.CheckLastHardcoreStatus ();
			this.checkedHardcorestatus = true;
		}
	}

	public void CheckLastHardcoreStatus()
	{
		// The checkbox state, its sprite and the player's speed multiplier are restored here. A
		// stored value other than 1, including an absent key (GetInt returns 0), leaves the button
		// in its default off state.
		if (PlayerPrefs.GetInt("hardcorebtnactive") == 1)
		{
			this._HardcoreBtnStatus = UI.HardcoreBtnStatus.on;
			// This is the same value OnHardcore sets when turned on, so a restored checkbox and a
			// clicked one give the player the same multiplier.
			PlayerController.Instance.HardcoreMulti = 2f;
			this.Hardcoremode.gameObject.GetComponentInChildren<SpriteRenderer>().sprite = this.CheckboxEnable;
		}
	}

	/// <summary>
	/// Setting timeScale to 1 undoes a pause (OnPause sets it to 0). The game state is set to Run
	/// and the HUD panel is shown on the next Update.
	/// </summary>
	private void OnPlay(Buttons btn)
	{
		Time.timeScale = 1f;
		SoundManager.Instance.PlayButtonSFX();
		GameManager.Instance._GameStates = GameManager.GameStates.Run;
		GameManager.Instance._MenuStates = GameManager.MenuStates.MainGameUI;
	}

	/// <summary>
	/// Same body as OnPlay, but with no Buttons parameter.
	/// </summary>
	public void OnPlayJoy()
	{
		Time.timeScale = 1f;
		SoundManager.Instance.PlayButtonSFX();
		GameManager.Instance._GameStates = GameManager.GameStates.Run;
		GameManager.Instance._MenuStates = GameManager.MenuStates.MainGameUI;
	}

	private void OnHelp(Buttons btn)
	{
		SoundManager.Instance.PlayButtonSFX();
		GameManager.Instance._MenuStates = GameManager.MenuStates.HelpUI;
	}

	public void OnHelpJoy()
	{
		SoundManager.Instance.PlayButtonSFX();
		GameManager.Instance._MenuStates = GameManager.MenuStates.HelpUI;
	}

	/// <summary>
	/// The two highscore labels are filled once, when the screen is opened; they are not refreshed
	/// while it stays open.
	/// </summary>
	private void OnHighscore(Buttons btn)
	{
		SoundManager.Instance.PlayButtonSFX();
		GameManager.Instance._MenuStates = GameManager.MenuStates.HighscoreUI;
		this.HighscoreHighscoreUI.text = string.Empty + GameManager.Instance.Highscores;
		this.HardcoreHighscoreUI.text = string.Empty + GameManager.Instance.HardcoreHighscores;
	}

	/// <summary>
	/// Same body as OnHighscore, but with no Buttons parameter.
	/// </summary>
	public void OnHighscoreJoy()
	{
		SoundManager.Instance.PlayButtonSFX();
		GameManager.Instance._MenuStates = GameManager.MenuStates.HighscoreUI;
		this.HighscoreHighscoreUI.text = string.Empty + GameManager.Instance.Highscores;
		this.HardcoreHighscoreUI.text = string.Empty + GameManager.Instance.HardcoreHighscores;
	}

	private void OnStore(Buttons btn)
	{
		SoundManager.Instance.PlayButtonSFX();
		GameManager.Instance._MenuStates = GameManager.MenuStates.StoreUI;
	}

	public void OnStoreJoy()
	{
		SoundManager.Instance.PlayButtonSFX();
		GameManager.Instance._MenuStates = GameManager.MenuStates.StoreUI;
	}

	/// <summary>
	/// A timeScale of 0 stops time-scaled motion. Update still runs every frame, so the pause panel
	/// appears and the menu buttons keep working.
	/// </summary>
	public void OnPause(Buttons btn)
	{
		Time.timeScale = 0f;
		SoundManager.Instance.PlayButtonSFX();
		GameManager.Instance._GameStates = GameManager.GameStates.Pause;
		GameManager.Instance._MenuStates = GameManager.MenuStates.PauseUI;
	}

	/// <summary>
	/// Reverses OnPause: time runs again, the game state goes back to Run and the HUD panel
	/// returns.
	/// </summary>
	public void OnResume(Buttons btn)
	{
		Time.timeScale = 1f;
		SoundManager.Instance.PlayButtonSFX();
		GameManager.Instance._GameStates = GameManager.GameStates.Run;
		GameManager.Instance._MenuStates = GameManager.MenuStates.MainGameUI;
	}

	/// <summary>
	/// Only the menu state changes. Reached from the pause panel, Time.timeScale stays 0 and the
	/// game state stays Pause until OnPlay runs.
	/// </summary>
	private void OnMainMenu(Buttons btn)
	{
		SoundManager.Instance.PlayButtonSFX();
		GameManager.Instance._MenuStates = GameManager.MenuStates.MainMenuUI;
	}

	public void OnMainMenujoy()
	{
		SoundManager.Instance.PlayButtonSFX();
		GameManager.Instance._MenuStates = GameManager.MenuStates.MainMenuUI;
	}

	/// <summary>
	/// Rather than switching menu state, this loads the scene at build index 1. Every object in the
	/// scene is rebuilt, so Awake, Start and the first-frame hardcore restore all run again.
	/// </summary>
	private void OnMainMenuGameOver(Buttons btn)
	{
		SoundManager.Instance.PlayButtonSFX();
		Application.LoadLevel(1);
	}

	public void OnMainMenuGameOverJoy()
	{
		SoundManager.Instance.PlayButtonSFX();
		Application.LoadLevel(1);
	}

	/// <summary>
	/// Clicking toggles the checkbox. Off to on stores 1 under "hardcorebtnactive", sets
	/// HardcoreMulti to 2 and shows CheckboxEnable; on to off stores 0, sets HardcoreMulti to 1 and
	/// shows Checkbox. The stored value is what CheckLastHardcoreStatus reads after the next scene
	/// load.
	/// </summary>
	private void OnHardcore(Buttons btn)
	{
		if (this._HardcoreBtnStatus == UI.HardcoreBtnStatus.off) {
			this._HardcoreBtnStatus = UI.HardcoreBtnStatus.on;
			PlayerPrefs.SetInt ("hardcorebtnactive", 1);
			PlayerController.Instance.HardcoreMulti = 2f;
			this.Hardcoremode.gameObject.GetComponentInChildren<SpriteRenderer> ().sprite = this.CheckboxEnable;
		} else if (this._HardcoreBtnStatus == UI.HardcoreBtnStatus.on) {
			this._HardcoreBtnStatus = UI.HardcoreBtnStatus.off;
			PlayerPrefs.SetInt ("hardcorebtnactive", 0);
			PlayerController.Instance.HardcoreMulti = 1f;
			this.Hardcoremode.gameObject.GetComponentInChildren<SpriteRenderer> ().sprite = this.Checkbox;
		}
	}

	/// <summary>
	/// Same toggle as OnHardcore, but with no Buttons parameter.
	/// </summary>
	public void OnHardcoreJoy()
	{
		if (this._HardcoreBtnStatus == UI.HardcoreBtnStatus.off) {
			this._HardcoreBtnStatus = UI.HardcoreBtnStatus.on;
			PlayerPrefs.SetInt ("hardcorebtnactive", 1);
			PlayerController.Instance.HardcoreMulti = 2f;
			this.Hardcoremode.gameObject.GetComponentInChildren<SpriteRenderer> ().sprite = this.CheckboxEnable;
		} else if (this._HardcoreBtnStatus == UI.HardcoreBtnStatus.on) {
			this._HardcoreBtnStatus = UI.HardcoreBtnStatus.off;
			PlayerPrefs.SetInt ("hardcorebtnactive", 0);
			PlayerController.Instance.HardcoreMulti = 1f;
			this.Hardcoremode.gameObject.GetComponentInChildren<SpriteRenderer> ().sprite = this.Checkbox;
		}
	}

	/// <summary>
	/// There are three outcomes. An unlocked item (flag 1) is activated. A locked item (flag 0) is
	/// unlocked if Coins is at least 100, so exactly 100 passes and 99 fails. In every other case,
	/// including a flag value other than 0 or 1, only the error sound plays. This handler does not
	/// change Coins itself.
	/// </summary>
	private void OnItem0(Buttons btn)
	{
		if (StoreManager.Instance.Item0Unlocked == 1) {
			SoundManager.Instance.PlayButtonSFX();
			StoreManager.Instance.Item0 ("Active");
		} else if (StoreManager.Instance.Item0Unlocked == 0 && GameManager.Instance.Coins >= 100) {
			SoundManager.Instance.PlayButtonSFX();
			StoreManager.Instance.Item0 ("Unlock");
		} else {
			SoundManager.Instance.PlayButtonErrorSFX();
		}
	}

	public void OnItem0Joy()
	{
		if (StoreManager.Instance.Item0Unlocked == 1) {
			SoundManager.Instance.PlayButtonSFX();
			StoreManager.Instance.Item0 ("Active");
		} else if (StoreManager.Instance.Item0Unlocked == 0 && GameManager.Instance.Coins >= 100) {
			SoundManager.Instance.PlayButtonSFX();
			StoreManager.Instance.Item0 ("Unlock");
		} else {
			SoundManager.Instance.PlayButtonErrorSFX();
		}
	}

	/// <summary>
	/// Same three-way choice as OnItem0, using Item1's flag and the same 100-coin threshold.
	/// </summary>
	private void OnItem1(Buttons btn)
	{
		if (StoreManager.Instance.Item1Unlocked == 1) {
			SoundManager.Instance.PlayButtonSFX();
			StoreManager.Instance.Item1 ("Active");
		} else if (StoreManager.Instance.Item1Unlocked == 0 && GameManager.Instance.Coins >= 100) {
			SoundManager.Instance.PlayButtonSFX();
			StoreManager.Instance.Item1 ("Unlock");
		} else {
			SoundManager.Instance.PlayButtonErrorSFX();
		}
	}

	public void OnItem1Joy()
	{
		if (StoreManager.Instance.Item1Unlocked == 1) {
			SoundManager.Instance.PlayButtonSFX();
			StoreManager.Instance.Item1 ("Active");
		} else if (StoreManager.Instance.Item1Unlocked == 0 && GameManager.Instance.Coins >= 100) {
			SoundManager.Instance.PlayButtonSFX();
			StoreManager.Instance.Item1 ("Unlock");
		} else {
			SoundManager.Instance.PlayButtonErrorSFX();
		}
	}

	/// <summary>
	/// Same pattern, with Item2's flag and 100 coins.
	/// </summary>
	private void OnItem2(Buttons btn)
	{
		if (StoreManager.Instance.Item2Unlocked == 1) {
			SoundManager.Instance.PlayButtonSFX();
			StoreManager.Instance.Item2 ("Active");
		} else if (StoreManager.Instance.Item2Unlocked == 0 && GameManager.Instance.Coins >= 100) {
			SoundManager.Instance.PlayButtonSFX();
			StoreManager.Instance.Item2 ("Unlock");
		} else {
			SoundManager.Instance.PlayButtonErrorSFX();
		}
	}

	public void OnItem2Joy()
	{
		if (StoreManager.Instance.Item2Unlocked == 1) {
			SoundManager.Instance.PlayButtonSFX();
			StoreManager.Instance.Item2 ("Active");
		} else if (StoreManager.Instance.Item2Unlocked == 0 && GameManager.Instance.Coins >= 100) {
			SoundManager.Instance.PlayButtonSFX();
			StoreManager.Instance.Item2 ("Unlock");
		} else {
			SoundManager.Instance.PlayButtonErrorSFX();
		}
	}

	/// <summary>
	/// Same pattern, with Item3's flag and 100 coins.
	/// </summary>
	private void OnItem3(Buttons btn)
	{
		if (StoreManager.Instance.Item3Unlocked == 1) {
			SoundManager.Instance.PlayButtonSFX();
			StoreManager.Instance.Item3 ("Active");
		} else if (StoreManager.Instance.Item3Unlocked == 0 && GameManager.Instance.Coins >= 100) {
			SoundManager.Instance.PlayButtonSFX();
			StoreManager.Instance.Item3 ("Unlock");
		} else {
			SoundManager.Instance.PlayButtonErrorSFX();
		}
	}

	public void OnItem3Joy()
	{
		if (StoreManager.Instance.Item3Unlocked == 1) {
			SoundManager.Instance.PlayButtonSFX();
			StoreManager.Instance.Item3 ("Active");
		} else if (StoreManager.Instance.Item3Unlocked == 0 && GameManager.Instance.Coins >= 100) {
			SoundManager.Instance.PlayButtonSFX();
			StoreManager.Instance.Item3 ("Unlock");
		} else {
			SoundManager.Instance.PlayButtonErrorSFX();
		}
	}

	/// <summary>
	/// Same pattern, with Item4's flag and 100 coins.
	/// </summary>
	private void OnItem4(Buttons btn)
	{
		if (StoreManager.Instance.Item4Unlocked == 1) {
			SoundManager.Instance.PlayButtonSFX();
			StoreManager.Instance.Item4 ("Active");
		} else if (StoreManager.Instance.Item4Unlocked == 0 && GameManager.Instance.Coins >= 100) {
			SoundManager.Instance.PlayButtonSFX();
			StoreManager.Instance.Item4 ("Unlock");
		} else {
			SoundManager.Instance.PlayButtonErrorSFX();
		}
	}

	public void OnItem4Joy()
	{
		if (StoreManager.Instance.Item4Unlocked == 1) {
			SoundManager.Instance.PlayButtonSFX();
			StoreManager.Instance.Item4 ("Active");
		} else if (StoreManager.Instance.Item4Unlocked == 0 && GameManager.Instance.Coins >= 100) {
			SoundManager.Instance.PlayButtonSFX();
			StoreManager.Instance.Item4 ("Unlock");
		} else {
			SoundManager.Instance.PlayButtonErrorSFX();
		}
	}

	/// <summary>
	/// Same pattern, with Item5's flag and 100 coins.
	/// </summary>
	private void OnItem5(Buttons btn)
	{
		if (StoreManager.Instance.Item5Unlocked == 1) {
			SoundManager.Instance.PlayButtonSFX();
			StoreManager.Instance.Item5 ("Active");
		} else if (StoreManager.Instance.Item5Unlocked == 0 && GameManager.Instance.Coins >= 100) {
			SoundManager.Instance.PlayButtonSFX();
			StoreManager.Instance.Item5 ("Unlock");
		} else {
			SoundManager.Instance.PlayButtonErrorSFX();
		}
	}

	public void OnItem5Joy()
	{
		if (StoreManager.Instance.Item5Unlocked == 1) {
			SoundManager.Instance.PlayButtonSFX();
			StoreManager.Instance.Item5 ("Active");
		} else if (StoreManager.Instance.Item5Unlocked == 0 && GameManager.Instance.Coins >= 100) {
			SoundManager.Instance.PlayButtonSFX();
			StoreManager.Instance.Item5 ("Unlock");
		} else {
			SoundManager.Instance.PlayButtonErrorSFX();
		}
	}

	/// <summary>
	/// Same pattern, with Item6's flag and 100 coins.
	/// </summary>
	private void OnItem6(Buttons btn)
	{
		if (StoreManager.Instance.Item6Unlocked == 1) {
			SoundManager.Instance.PlayButtonSFX();
			StoreManager.Instance.Item6 ("Active");
		} else if (StoreManager.Instance.Item6Unlocked == 0 && GameManager.Instance.Coins >= 100) {
			SoundManager.Instance.PlayButtonSFX();
			StoreManager.Instance.Item6 ("Unlock");
		} else {
			SoundManager.Instance.PlayButtonErrorSFX();
		}
	}

	public void OnItem6Joy()
	{
		if (StoreManager.Instance.Item6Unlocked == 1) {
			SoundManager.Instance.PlayButtonSFX();
			StoreManager.Instance.Item6 ("Active");
		} else if (StoreManager.Instance.Item6Unlocked == 0 && GameManager.Instance.Coins >= 100) {
			SoundManager.Instance.PlayButtonSFX();
			StoreManager.Instance.Item6 ("Unlock");
		} else {
			SoundManager.Instance.PlayButtonErrorSFX();
		}
	}

	/// <summary>
	/// Same pattern, with Item7's flag and 100 coins.
	/// </summary>
	private void OnItem7(Buttons btn)
	{
		if (StoreManager.Instance.Item7Unlocked == 1) {
			SoundManager.Instance.PlayButtonSFX();
			StoreManager.Instance.Item7 ("Active");
		} else if (StoreManager.Instance.Item7Unlocked == 0 && GameManager.Instance.Coins >= 100) {
			SoundManager.Instance.PlayButtonSFX();
			StoreManager.Instance.Item7 ("Unlock");
		} else {
			SoundManager.Instance.PlayButtonErrorSFX();
		}
	}

	public void OnItem7Joy()
	{
		if (StoreManager.Instance.Item7Unlocked == 1) {
			SoundManager.Instance.PlayButtonSFX();
			StoreManager.Instance.Item7 ("Active");
		} else if (StoreManager.Instance.Item7Unlocked == 0 && GameManager.Instance.Coins >= 100) {
			SoundManager.Instance.PlayButtonSFX();
			StoreManager.Instance.Item7 ("Unlock");
		} else {
			SoundManager.Instance.PlayButtonErrorSFX();
		}
	}

	/// <summary>
	/// Unlike the other items, this costs 2000 coins, and once it is unlocked a click only plays
	/// the sound, with no "Active" call. Start reads the PlayerPrefs key "Item8" to decide whether
	/// the hardcore checkbox appears; this handler does not write that key itself.
	/// </summary>
	private void OnItem8(Buttons btn)
	{
		if (StoreManager.Instance.Item8Unlocked == 1) {
			SoundManager.Instance.PlayButtonSFX();
		} else if (StoreManager.Instance.Item8Unlocked == 0 && GameManager.Instance.Coins >= 2000) {
			SoundManager.Instance.PlayButtonSFX();
			StoreManager.Instance.Item8 ("Unlock");
		} else {
			SoundManager.Instance.PlayButtonErrorSFX();
		}
	}

	/// <summary>
	/// Same body as OnItem8, but with no Buttons parameter.
	/// </summary>
	public void OnItem8Joy()
	{
		if (StoreManager.Instance.Item8Unlocked == 1) {
			SoundManager.Instance.PlayButtonSFX();
		} else if (StoreManager.Instance.Item8Unlocked == 0 && GameManager.Instance.Coins >= 2000) {
			SoundManager.Instance.PlayButtonSFX();
			StoreManager.Instance.Item8 ("Unlock");
		} else {
			SoundManager.Instance.PlayButtonErrorSFX();
		}
	}

	/// <summary>
	/// Set by the constructor; other objects reach this component through it.
	/// </summary>
	public static UI Instance;

	public UI.JoyMenuUI _JoyMenuUI;

	/// <summary>
	/// The seven panel objects below are shown one at a time by Update, based on GameManager's menu
	/// state.
	/// </summary>
	public GameObject GameOverUI;

	public GameObject HelpUI;

	public GameObject HighscoreUI;

	public GameObject MainGameUI;

	public GameObject MainMenuUI;

	public GameObject PauseUI;

	public GameObject StoreUI;

	/// <summary>
	/// The hardcore checkbox object; its first active child SpriteRenderer is switched between
	/// Checkbox and CheckboxEnable.
	/// </summary>
	public GameObject Hardcoremode;

	/// <summary>
	/// ScoreText and CoinsText are rewritten every frame; HighscoreText is set only in Start.
	/// </summary>
	public TextMesh ScoreText;

	public TextMesh HighscoreText;

	public TextMesh CoinsText;

	/// <summary>
	/// Game-over labels, refreshed every frame while the game-over state holds.
	/// </summary>
	public TextMesh GameOverScore;

	public TextMesh GameOverHighscore;

	/// <summary>
	/// Highscore-screen labels, filled only when that screen is opened.
	/// </summary>
	public TextMesh HighscoreHighscoreUI;

	public TextMesh HardcoreHighscoreUI;

	/// <summary>
	/// The button references below are filled by name in Awake and given handlers in Start.
	/// </summary>
	private Buttons m_btnPlay;

	private Buttons m_btnHelp;

	private Buttons m_btnHighscore;

	private Buttons m_btnStore;

	private Buttons m_btnPause;

	private Buttons m_btnResume;

	private Buttons m_btnHome_Store;

	private Buttons m_btnHome_Highscore;

	private Buttons m_btnHome_Help;

	private Buttons m_btnHome_Pause;

	private Buttons m_btnHome_GameOver;

	private Buttons m_btnHardcore;

	private Buttons m_btnItem0;

	private Buttons m_btnItem1;

	private Buttons m_btnItem2;

	private Buttons m_btnItem3;

	private Buttons m_btnItem4;

	private Buttons m_btnItem5;

	private Buttons m_btnItem6;

	private Buttons m_btnItem7;

	private Buttons m_btnItem8;

	/// <summary>
	/// True when the stored "Item8" value was 1 at Start; Update uses it to decide whether to show
	/// the checkbox on the main menu.
	/// </summary>
	public bool HardcoremodeActive;

	/// <summary>
	/// The raw value read from the "Item8" key; only the comparison with 1 matters.
	/// </summary>
	private int HardcoremodeINT;

	/// <summary>
	/// The current checkbox state; it starts as off unless set in the Inspector and is restored
	/// from PlayerPrefs on the first frame.
	/// </summary>
	public UI.HardcoreBtnStatus _HardcoreBtnStatus;

	/// <summary>
	/// False until the first Update has restored the saved checkbox state.
	/// </summary>
	private bool checkedHardcorestatus;

	/// <summary>
	/// Checkbox is the sprite for the off state and CheckboxEnable the sprite for the on state.
	/// </summary>
	public Sprite Checkbox;

	public Sprite CheckboxEnable;
}
