/*
 * Drives the game through Play with gamepad keys, arrow keys and pointer down, up and exit
 * commands, then checks which panels `show` lists, button scales, sprites and the printed log.
 * Each new Play writes its save string to a fresh prefs file and boots again, so a second Play in
 * one test starts from only its own save.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class InputTests {

	/// <summary>
	/// Only the x of the local scale is read; the tests expect values such as 1, 0.85 or 1.3.
	/// </summary>
	static float Scale(string name) { return GameObject.Find(name).transform.localScale.x; }

	[Fact]
	public void GamepadButtonsWorkTheMenus() {
		// Item8=1 unlocks hard mode, so btnHardcore is on the main menu for JoystickButton7 to
		// toggle.
		var play = new Play("HighscoresKey=0 Item8=1 Item1=0");
		play.Do("key JoystickButton2");
		Assert.Equal(new[] { "HelpUI" }, play.Panels());
		// JoystickButton1 goes back from Help, Store and Highscore, but from the main menu it
		// opens the Store, as the next steps show.
		play.Do("key JoystickButton1");
		Assert.Equal(new[] { "MainMenuUI" }, play.Panels());
		play.Do("key JoystickButton1");
		Assert.Equal(new[] { "StoreUI" }, play.Panels());
		play.Do("key JoystickButton1", "key JoystickButton3");
		Assert.Equal(new[] { "HighscoreUI" }, play.Panels());
		play.Do("key JoystickButton1", "key JoystickButton7");
		Assert.Equal("CheckboxEnable", GameObject.Find("btnHardcore").GetComponent<SpriteRenderer>().sprite.name);
		// The Menu key toggles the checkbox back, so the status reads off again.
		play.Do("key Menu");
		Assert.Equal(UI.HardcoreBtnStatus.off, UI.Instance._HardcoreBtnStatus);
		// With no turn pressed, the run started by JoystickButton0 ends in a fall and the death
		// sound.
		play.Do("key JoystickButton0");
		Assert.Equal(new[] { "MainGameUI" }, play.Panels());
		play.WaitFor("play PlayerDeathSFX 1");
		// The game over panel is up 1.1 seconds after the death sound; going back reloads the
		// scene with a new path of 51 tiles.
		play.Do("wait 1.1", "key JoystickButton1");
		Assert.Equal(new[] { "MainMenuUI" }, play.Panels());
		Assert.Equal(51, Play.Tiles.Length);

		// This save lacks Item8, so JoystickButton7 finds no hard mode and the status stays off.
		play = new Play();
		play.Do("key JoystickButton7");
		Assert.Equal(UI.HardcoreBtnStatus.off, UI.Instance._HardcoreBtnStatus);
	}

	[Fact]
	public void DpadMovesTheStoreSelectionWithinItsEndsAndButtonZeroBuysIt() {
		var play = new Play("HighscoresKey=0 CoinsKey=100");
		play.Do("click btnStore");
		// The selection starts at item 0, so LeftArrow cannot move it and prints nothing.
		Assert.Equal("", play.Do("key LeftArrow"));
		// RightArrow and JoystickButton5 each move one step right and print the new index.
		Assert.Equal("dpad: 1\ndpad: 2\n", play.Do("key RightArrow", "key JoystickButton5"));
		// Only the selected item, index 2, is scaled to 1.3.
		Assert.Equal(new[] { 1f, 1, 1.3f, 1, 1, 1, 1, 1, 1 }, Enumerable.Range(0, 9).Select(i => Scale("btnItem" + i)));
		Assert.Equal("dpad: 1\n", play.Do("key JoystickButton4"));
		// Button 0 buys item 1 with the hundred coins.
		Assert.Equal("play ButtonSFX 1\n", play.Do("key JoystickButton0"));
		Assert.Equal("SpItem1Unlocked", GameObject.Find("btnItem1").GetComponent<SpriteRenderer>().sprite.name);
		// Seven steps reach item 8, the last, so one more RightArrow prints nothing.
		for (int i = 0; i < 7; i++) play.Do("key RightArrow");
		Assert.Equal("", play.Do("key RightArrow"));
		Assert.Equal(1.3f, Scale("btnItem8"));
		// No coins are left, so buying item 8 plays the error sound.
		Assert.Equal("play ButtonErrorSFX 1\n", play.Do("key JoystickButton0"));
	}

	[Fact]
	public void PressShrinksTheButtonAndItsReleaseClicksOnlyWhenGrownBack() {
		var play = new Play();
		// A press held for 0.2 seconds shrinks the button to 0.85.
		play.Do("down btnHelp", "wait 0.2");
		Assert.Equal(0.85f, Scale("btnHelp"), 3);
		// On release the button grows back, and the click only takes effect after it reaches full
		// size.
		play.Do("up btnHelp");
		Assert.InRange(Scale("btnHelp"), 0.851f, 0.999f);
		Assert.Equal(new[] { "MainMenuUI" }, play.Panels());
		play.Do("wait 0.2");
		Assert.Equal(new[] { "HelpUI" }, play.Panels());

		// Leaving the button before release cancels the click: it returns to size 1 and Help stays
		// open.
		play.Do("down btnMainMenu_Help", "exit btnMainMenu_Help", "wait 0.2", "up btnMainMenu_Help", "wait 0.2");
		Assert.Equal(1, Scale("btnMainMenu_Help"));
		Assert.Equal(new[] { "HelpUI" }, play.Panels());

		// With the game paused at time scale 0, a press still shrinks the button in 0.2 seconds.
		play.Do("click btnMainMenu_Help", "click btnPlay", "click btnPause", "down btnResume", "wait 0.2");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0.85f, Scale("btnResume"), 3);
	}

	[Fact]
	public void OnTouchScreensASecondButtonWaitsForTheFirstOnesRelease() {
		var play = new Play("", RuntimePlatform.Android);
		// On Android, a press of item 2 is ignored while item 1 is held.
		play.Do("click btnStore", "down btnItem1", "down btnItem2", "wait 0.2");
		Assert.Equal(1, Scale("btnItem2"));
		// A press made as item 1 is released is also ignored; only a later one shrinks item 2.
		play.Do("up btnItem1", "down btnItem2", "wait 0.2");
		Assert.Equal(1, Scale("btnItem2"));
		play.Do("down btnItem2", "wait 0.2");
		Assert.Equal(0.85f, Scale("btnItem2"), 3);
	}

	[Fact]
	public void MusicStartsOnceAndGoesOnThroughReloads() {
		var play = new Play();
		play.Do("click btnPlay");
		play.WaitFor("play PlayerDeathSFX 1");
		// Going back from game over reloads the scene, yet BGMusic prints once and only one BGM
		// object exists.
		play.Do("wait 1.1", "click btnMainMenu_GameOver", "wait 0.1");
		Assert.Single(play.Printed.Split('\n'), "play BGMusic 1");
		Assert.Single(Engine.Objects, g => g.name == "BGM");

		// setScene runs after the scene is built and sets the music manager to Off before start,
		// so no music prints and the source is silent.
		play = new Play("", RuntimePlatform.LinuxPlayer, () => GameObject.Find("BGM").GetComponent<BGMmanager>()._BGM = BGMmanager.BGM.Off);
		Assert.DoesNotContain("BGMusic", play.Printed);
		Assert.False(GameObject.Find("BGM").GetComponent<AudioSource>().isPlaying);
	}
}
