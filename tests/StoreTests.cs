/*
 * Covers the store: prices, saved item flags, the active colour on the player, and the hard-mode
 * item. That item adds a main-menu checkbox that doubles the speed and keeps its own highscore.
 * Sprite reads an object's sprite name, and Items collects the sprites of the nine store buttons,
 * which show each item as Active, Unlocked or Locked. Item 8 has its own locked and unlocked
 * sprites.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StoreTests {

	static string Sprite(string name) { return GameObject.Find(name).GetComponent<SpriteRenderer>().sprite.name; }
	static string[] Items() { return Enumerable.Range(0, 9).Select(i => Sprite("btnItem" + i)).ToArray(); }

	[Fact]
	public void StoreShowsTheBalanceAndTheFirstRunItems() {
		var play = new Play("HighscoresKey=0 CoinsKey=250");
		Assert.Equal("play ButtonSFX 1\n", play.Do("click btnStore"));
		Assert.Equal(new[] { "StoreUI" }, play.Panels());
		Assert.Equal("250", Play.Text("Coins"));
		// On a first visit item 0 is active and saved as 1, and the rest are locked, with item 1
		// saved as 0.
		Assert.Equal(new[] { "SpItem0Active" }.Concat(Enumerable.Repeat("SpItemLocked", 7)).Concat(new[] { "SpItem8Locked" }), Items());
		Assert.Contains("Item0=1\nItem1=0\n", play.Saved);
		play.Do("click btnMainMenu_Store");
		Assert.Equal(new[] { "MainMenuUI" }, play.Panels());
	}

	[Fact]
	public void ColourIsBoughtWithAHundredCoinsOnly() {
		var play = new Play("HighscoresKey=0 CoinsKey=150");
		play.Do("click btnStore");
		// A colour costs 100, so 150 buys one and leaves 50. The next purchase fails with the
		// error sound and the item is saved as 0.
		Assert.Equal("play ButtonSFX 1\n", play.Do("click btnItem3"));
		Assert.Equal("SpItem3Unlocked", Sprite("btnItem3"));
		Assert.Equal("50", Play.Text("Coins"));
		Assert.Contains("CoinsKey=50\n", play.Saved);
		Assert.Contains("Item3=1\n", play.Saved);
		Assert.Equal("play ButtonErrorSFX 1\n", play.Do("click btnItem4"));
		Assert.Equal("SpItemLocked", Sprite("btnItem4"));
		Assert.Equal("50", Play.Text("Coins"));
		Assert.Contains("Item4=0\n", play.Saved);
	}

	[Fact]
	public void PickedColourIsActiveAndGoesOnThePlayer() {
		var play = new Play("HighscoresKey=0 Item0=1 Item1=1 Item2=0 Item5=1");
		play.Do("click btnStore");
		play.Do("click btnItem5");
		// Picking an unlocked colour makes it active and sets the player's material to matColor5,
		// while the formerly active item 0 shows as unlocked.
		Assert.Equal(new[] { "SpItem0Unlocked", "SpItem1Unlocked", "SpItemLocked", "SpItemLocked", "SpItemLocked", "SpItem5Active" }, Items().Take(6));
		Assert.Contains("Player(Clone) (0, 1.25, 0) material matColor5", play.Do("show"));
		play.Do("click btnItem0");
		Assert.Equal(new[] { "SpItem0Active", "SpItem1Unlocked" }, Items().Take(2));
		Assert.Equal("SpItem5Unlocked", Sprite("btnItem5"));
		Assert.Contains("Player(Clone) (0, 1.25, 0) material matColor0", play.Do("show"));
	}

	[Fact]
	public void HardModeIsBoughtOnceWithTwoThousandCoins() {
		var play = new Play("HighscoresKey=0 CoinsKey=1999 Item1=0");
		play.Do("click btnStore");
		// Hard mode costs 2000, so 1999 coins fail.
		Assert.Equal("play ButtonErrorSFX 1\n", play.Do("click btnItem8"));
		Assert.Equal("SpItem8Locked", Sprite("btnItem8"));

		play = new Play("HighscoresKey=0 CoinsKey=2100 Item1=0");
		Assert.DoesNotContain("btnHardcore", play.Do("show"));
		play.Do("click btnStore");
		// With 2100 coins it buys, leaving 100, and a second click charges nothing. Back on the
		// main menu the unchecked checkbox appears.
		Assert.Equal("play ButtonSFX 1\n", play.Do("click btnItem8"));
		Assert.Equal("SpItem8Unlocked", Sprite("btnItem8"));
		Assert.Equal("100", Play.Text("Coins"));
		Assert.Contains("CoinsKey=100\n", play.Saved);
		Assert.Contains("Item8=1\n", play.Saved);
		Assert.Equal("play ButtonSFX 1\n", play.Do("click btnItem8"));
		Assert.Equal("100", Play.Text("Coins"));
		play.Do("click btnMainMenu_Store");
		Assert.Contains("    btnHardcore (0, 0, 0) sprite Checkbox\n", play.Do("show"));
	}

	[Fact]
	public void HardModeCheckboxDoublesTheSpeedAndKeepsItsOwnHighscore() {
		var play = new Play("HighscoresKey=7 HardcoreHighscoreKey=0 Item8=1 Item1=0");
		play.Do("click btnHardcore");
		Assert.Equal("CheckboxEnable", Sprite("btnHardcore"));
		play.Do("click btnPlay");
		float x = Play.Player.x;
		play.Do("wait 0.1");
		// Checked hard mode doubles the speed: 0.1 seconds moves 0.2.
		Assert.Equal(x - 0.2f, Play.Player.x, 3);
		play.Do("key Space");
		play.WaitFor("play PlayerDeathSFX 1");
		play.Do("wait 1.1", "click btnMainMenu_GameOver");
		// The run's score is saved as the hard-mode highscore, while the normal highscore stays 7.
		Assert.Contains("HardcoreHighscoreKey=1\n", play.Saved);
		Assert.Contains("HighscoresKey=7\n", play.Saved);
		play.Do("click btnHighscore");
		Assert.Equal("1", Play.Text("HardcoreHighscoreUI"));
		// Unchecking resets the multiplier to 1, and quitting saves hardcorebtnactive as 0.
		play.Do("click btnMainMenu_Highscore", "click btnHardcore");
		Assert.Equal("Checkbox", Sprite("btnHardcore"));
		Assert.Equal(1, PlayerController.Instance.HardcoreMulti);
		Engine.Quit();
		Assert.Contains("hardcorebtnactive=0\n", play.Saved);
	}

	[Fact]
	public void SavedStoreAndHardModeAreAsTheyWereAfterARestart() {
		var play = new Play("HighscoresKey=0 CoinsKey=2200");
		// 2200 coins buy colour 2 and hard mode, leaving 100. After a quit, the saved text boots a
		// new Play with the box still checked, colour 2 unlocked but not active, and double speed.
		play.Do("click btnStore", "click btnItem2", "click btnItem8", "click btnMainMenu_Store", "click btnHardcore");
		Engine.Quit();
		play = new Play(play.Saved);
		Assert.Contains("    btnHardcore (0, 0, 0) sprite CheckboxEnable\n", play.Do("show"));
		play.Do("click btnStore");
		Assert.Equal("100", Play.Text("Coins"));
		Assert.Equal(new[] { "SpItem0Active", "SpItemLocked", "SpItem2Unlocked" }, Items().Take(3));
		Assert.Equal("SpItem8Unlocked", Sprite("btnItem8"));
		play.Do("click btnMainMenu_Store", "click btnPlay");
		float x = Play.Player.x;
		play.Do("wait 0.1");
		Assert.Equal(x - 0.2f, Play.Player.x, 3);
	}
}
