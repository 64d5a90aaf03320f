/*
 * Plays whole runs through Play: menus, tapping to score and turn, the tile path, coins, falling
 * off, game over, pause, and the colour bands that tiles ease towards. Steer taps at each turn so
 * a run can last as long as a test needs. Timings come from wait commands of known length, and
 * distances follow from the speed the tests measure: one unit per second in normal mode.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class RunTests {

	[Fact]
	public void HelpAndHighscoreScreensOpenAndGoBack() {
		// Normal and hard-mode highscores are saved under separate keys and shown in separate
		// texts.
		var play = new Play("HighscoresKey=42 HardcoreHighscoreKey=9");
		Assert.Equal("play ButtonSFX 1\n", play.Do("click btnHelp"));
		Assert.Equal(new[] { "HelpUI" }, play.Panels());
		Assert.Equal("play ButtonSFX 1\n", play.Do("click btnMainMenu_Help"));
		Assert.Equal(new[] { "MainMenuUI" }, play.Panels());
		play.Do("click btnHighscore");
		Assert.Equal(new[] { "HighscoreUI" }, play.Panels());
		Assert.Equal("42", Play.Text("HighscoreHighscoreUI"));
		Assert.Equal("9", Play.Text("HardcoreHighscoreUI"));
		play.Do("click btnMainMenu_Highscore");
		Assert.Equal(new[] { "MainMenuUI" }, play.Panels());
	}

	[Fact]
	public void TapsScoreAndTurnThePlayerOnceTheRunHasStarted() {
		var play = new Play();
		// Before Play is clicked, taps print nothing and the player stays at x 0.
		Assert.Equal("", play.Do("key Space", "key Mouse0"));
		Assert.Equal(0, Play.Player.x);
		play.Do("click btnPlay");
		Assert.Equal(new[] { "MainGameUI" }, play.Panels());
		Vector3 start = Play.Player;
		// The run moves the player along -x at one unit per second, so 0.25 seconds moves it 0.25.
		play.Do("wait 0.25");
		Assert.Equal(start.x - 0.25f, Play.Player.x, 3);
		Assert.Equal(start.z, Play.Player.z);
		// A tap prints the input sound and switches the movement to -z.
		Assert.Equal("play InputSFX 0.7\n", play.Do("key Space"));
		Vector3 turned = Play.Player;
		play.Do("wait 0.1");
		// Each tap scores one, so the gamepad button and mouse tap bring the score from 1 to 3.
		Assert.Equal("1", Play.Text("ScoreText"));
		Assert.Equal(turned.z - 0.1f, Play.Player.z, 3);
		play.Do("key JoystickButton0", "key Mouse0", "show");
		Assert.Equal("3", Play.Text("ScoreText"));
		Vector3 camera = GameObject.Find("Main Camera").transform.position;
		// The camera stays over the player at a height of 10.
		Assert.Equal((Play.Player.x, 10f, Play.Player.z), (camera.x, camera.y, camera.z));
	}

	[Fact]
	public void PathIsBuiltAheadAndEachLeftTileFallsAndGoes() {
		var play = new Play();
		GameObject[] tiles = Play.Tiles;
		// The path holds 51 tiles. The first, StartCube, has no coin, each step goes one unit
		// along -x or -z, and every coin floats 1.5 above its tile.
		Assert.Equal(51, tiles.Length);
		Assert.Equal("StartCube", tiles[0].name);
		Assert.Null(tiles[0].GetComponentInChildren<Items>());
		for (int i = 1; i < tiles.Length; i++) {
			Vector3 step = tiles[i].transform.position - tiles[i - 1].transform.position;
			Assert.Contains((step.x, step.y, step.z), new[] { (-1f, 0f, 0f), (0f, 0f, -1f) });
		}
		foreach (Items coin in tiles.Select(t => t.GetComponentInChildren<Items>()).Where(c => c != null))
			Assert.Equal(coin.transform.parent.position + new Vector3(0, 1.5f, 0), coin.transform.position);

		play.Do("click btnPlay");
		// Steering until a 52nd tile appears shows the path grows during the run, again by one
		// unit along one axis.
		Assert.True(play.Steer(() => Play.Tiles.Length == 52));
		Vector3 last = Play.Tiles[51].transform.position - Play.Tiles[50].transform.position;
		Assert.Equal(1, Math.Abs(last.x + last.z));
		// The start tile holds its height for 0.45 seconds, falls within the next 0.1, stays
		// listed 1.9 seconds more, then goes within 0.2.
		play.Steer(() => false, 0.45f);
		Assert.Equal(0, tiles[0].transform.position.y);
		Assert.True(play.Steer(() => tiles[0].transform.position.y < 0, 0.1f));
		play.Steer(() => false, 1.9f);
		Assert.Same(tiles[0], Play.Tiles[0]);
		Assert.True(play.Steer(() => Play.Tiles[0] != tiles[0], 0.2f));
	}

	[Theory]
	[InlineData(24, 0)]
	[InlineData(25, 1)]
	[InlineData(175, 4)]
	public void TilesEaseTowardsTheColourOfTheScoreBand(int score, int band) {
		// ScoreKey sets the score at load: 24 stays in band 0, 25 enters band 1 and 175 is in band
		// 4.
		var play = new Play("HighscoresKey=0 ScoreKey=" + score);
		Cube tile = Play.Tiles[1].GetComponent<Cube>();
		Color from = tile.mat[0].color, to = tile.mat[band].color;
		play.Do("wait 1");
		Color now = tile.rend.material.color;
		// After one second the colour is 0.64 of the way from band 0 to the target band, checked
		// on red and blue to one decimal place.
		Assert.Equal(from.r + (to.r - from.r) * 0.64f, now.r, 1);
		Assert.Equal(from.b + (to.b - from.b) * 0.64f, now.b, 1);
		// The easing leaves the band 0 material in mat unchanged.
		Assert.Equal(from, tile.mat[0].color);
	}

	[Fact]
	public void CoinCountsOnceHidesAndGoes() {
		var play = new Play();
		play.Do("click btnPlay");
		// A taken coin disables its collider, hides its renderer and sprite, and sets PS to the
		// object named PS. The count reads 1, and the coin sound prints only once.
		Assert.True(play.Steer(() => GameManager.Instance.Coins == 1, 150));
		Items coin = Engine.Objects.Select(g => g.GetComponent<Items>()).First(c => c != null && !c.gameObject.collider.enabled);
		Assert.False(coin.renderer.enabled);
		Assert.False(coin.GetComponentInChildren<SpriteRenderer>().enabled);
		Assert.Same(coin.PS, GameObject.Find("PS"));
		play.Do("show");
		Assert.Equal("1", Play.Text("CoinsText"));
		Assert.Single(play.Printed.Split('\n'), "play CoinSFX 1");
		// The coin object outlives 3.1 seconds and is destroyed within the next 0.2.
		play.Steer(() => false, 3.1f);
		Assert.True(coin != null);
		Assert.True(play.Steer(() => coin == null, 0.2f));
	}

	[Fact]
	public void FallingOffEndsTheGameAndSavesAHigherScoreOnly() {
		var play = new Play("HighscoresKey=0 CoinsKey=3");
		// One tap scores 1, and then the player falls.
		play.Do("click btnPlay", "key Space");
		play.WaitFor("play PlayerDeathSFX 1");
		// The game over panel appears between 0.9 and 1.1 seconds after the death sound. Time then
		// stops, so the player no longer moves.
		play.Do("wait 0.9");
		Assert.Equal(new[] { "MainGameUI" }, play.Panels());
		play.Do("wait 0.2");
		Assert.Equal(new[] { "GameOverUI" }, play.Panels());
		Assert.Equal(0, Time.timeScale);
		Vector3 stopped = Play.Player;
		play.Do("wait 1");
		Assert.Equal(stopped, Play.Player);
		Assert.Single(play.Printed.Split('\n'), "play PlayerDeathSFX 1");
		Assert.Equal("1", Play.Text("GameOverScore"));
		Assert.Equal("1", Play.Text("GameOverHighscore"));
		// Score 1 beats the saved 0, so it is saved as the highscore along with the coins.
		Assert.Contains("HighscoresKey=1\n", play.Saved);
		Assert.Contains("CoinsKey=" + GameManager.Instance.Coins + "\n", play.Saved);

		// A saved 5 beats the new 1, so the highscore stays 5.
		play = new Play("HighscoresKey=5");
		play.Do("click btnPlay", "key Space");
		play.WaitFor("play PlayerDeathSFX 1");
		play.Do("wait 1.1");
		Assert.Equal("5", Play.Text("GameOverHighscore"));
		Assert.Contains("HighscoresKey=5", play.Saved);
	}

	[Fact]
	public void BackFromGameOverLoadsTheSceneFreshWithTheMusicGoingOn() {
		var play = new Play("HighscoresKey=0 CoinsKey=3");
		play.Do("click btnPlay", "key Space");
		play.WaitFor("play PlayerDeathSFX 1");
		play.Do("wait 1.1");
		GameObject music = GameObject.Find("BGM");
		int coins = GameManager.Instance.Coins;
		// Leaving game over prints the coin count as the scene reloads. The menu shows the new
		// highscore, the same BGM object plays on, and the next run starts at score 0 on a fresh
		// 51-tile path.
		Assert.Equal("play ButtonSFX 1\nCoins: " + coins + "\n", play.Do("click btnMainMenu_GameOver"));
		Assert.Equal(new[] { "MainMenuUI" }, play.Panels());
		Assert.Equal("Highscore: 1", Play.Text("HighscoreText"));
		Assert.Same(music, Engine.Objects.Single(g => g.name == "BGM"));
		Assert.True(music.GetComponent<AudioSource>().isPlaying);
		play.Do("click btnPlay");
		Assert.Equal("0", Play.Text("ScoreText"));
		Assert.Equal(51, Play.Tiles.Length);
		Assert.Equal(0, Play.Tiles[0].transform.position.y);
	}

	[Fact]
	public void PauseFreezesTheRunUntilResumedOrLeft() {
		var play = new Play();
		// Pausing at once leaves the score at 0 and z at 0, and a second of waiting moves nothing.
		play.Do("click btnPlay", "click btnPause");
		Assert.Equal(new[] { "PauseUI" }, play.Panels());
		Vector3 paused = Play.Player;
		Assert.Equal((0, 0f), (GameManager.Instance.Scores, paused.z));
		play.Do("wait 1");
		Assert.Equal(paused, Play.Player);
		play.Do("click btnResume");
		Assert.Equal(new[] { "MainGameUI" }, play.Panels());
		Assert.NotEqual(paused, Play.Player);
		play.Do("click btnPause", "click btnMainMenu_Pause");
		Assert.Equal(new[] { "MainMenuUI" }, play.Panels());
	}
}
