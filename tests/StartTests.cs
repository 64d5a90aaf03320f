/*
 * Boots with an empty save and with saved keys, then checks the printed coin count, the saved keys
 * and highscore text, and the main menu shown alone. Clicking a hidden or unknown button prints a
 * message and changes nothing.
 */
using Xunit;

public class StartTests {

	[Fact]
	public void FirstStartSavesZeroedKeysPlaysMusicAndShowsTheMainMenuAlone() {
		var play = new Play();
		Assert.Contains("Coins: 0\nplay BGMusic 1\n", play.Printed);
		Assert.Contains("HighscoresKey=0", play.Saved);
		Assert.Contains("CoinsKey=0", play.Saved);
		Assert.Equal(new[] { "MainMenuUI" }, play.Panels());
		Assert.Equal("Highscore: 0", Play.Text("HighscoreText"));
	}

	[Fact]
	public void SavedGameIsReadAndHiddenOrMissingButtonsDoNothing() {
		var play = new Play("HighscoresKey=42 CoinsKey=7");
		Assert.Contains("Coins: 7\n", play.Printed);
		Assert.Equal("Highscore: 42", Play.Text("HighscoreText"));
		Assert.Equal("no active object named btnResume\n", play.Do("click btnResume"));
		Assert.Equal("no active object named nothing\n", play.Do("click nothing"));
		Assert.Equal(new[] { "MainMenuUI" }, play.Panels());
	}
}
