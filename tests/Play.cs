using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's stand-in is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the program afresh in this process, with a saved game and a platform as a player would give them, and plays it with the
// typed commands.
public class Play {
	public readonly string Prefs = Path.GetTempFileName();
	readonly StringWriter output = new StringWriter();
	bool turnedLeft;

	public Play(string saved = "", RuntimePlatform platform = RuntimePlatform.LinuxPlayer, Action setScene = null) {
		File.WriteAllText(Prefs, saved.Replace(' ', '\n'));
		Environment.SetEnvironmentVariable("PLAYERPREFS", Prefs);
		// What a new process starts with.
		ButtonInfo.ClickAble = true;
		ButtonInfo.CurrentButton = null;
		Console.SetOut(output);
		if (setScene == null) Game.Program.Boot(platform);
		else {
			// The scene as the designer set it otherwise.
			Engine.Scenes[1] = () => { Game.GameScene.Build(); setScene(); };
			Engine.Start(1, platform);
		}
	}

	// Runs the commands and gives back what they printed.
	public string Do(params string[] commands) {
		int start = output.GetStringBuilder().Length;
		foreach (string command in commands) Engine.Command(command);
		return output.ToString().Substring(start);
	}

	public string Printed { get { return output.ToString(); } }
	public string Saved { get { return File.ReadAllText(Prefs); } }
	public static string Text(string name) { return GameObject.Find(name).GetComponent<TextMesh>().text; }
	public static Vector3 Player { get { return GameObject.FindGameObjectWithTag("Player").transform.position; } }
	public static GameObject[] Tiles { get { return Engine.Objects.Where(g => g.GetComponent<Cube>() != null).ToArray(); } }

	// Waits until the game prints that text.
	public void WaitFor(string printed, float seconds = 30) {
		for (int i = 0; i < seconds * 10 && !Printed.Contains(printed); i++) Do("wait 0.1");
		Assert.Contains(printed, Printed);
	}

	// The panels that `show` lists.
	public string[] Panels() {
		return Do("show").Split('\n').Select(line => line.Split(' ')[0]).Where(name => name.EndsWith("UI") && name != "UI").ToArray();
	}

	// Plays as a player would, tapping on the centre of each tile after which the path turns, frame by frame until done() holds
	// or the time is up; says whether it holds.
	public bool Steer(Func<bool> done, float seconds = 20) {
		for (int frame = 0; frame < seconds * 60 && !done(); frame++) {
			Vector3 at = Player;
			GameObject[] tiles = Tiles;
			int i = Array.FindIndex(tiles, t => Math.Abs(t.transform.position.x - at.x) <= 0.5f && Math.Abs(t.transform.position.z - at.z) <= 0.5f);
			Vector3 here = tiles[i].transform.position, next = tiles[i + 1].transform.position;
			bool left = next.z < here.z, centred = turnedLeft ? at.z <= here.z : at.x <= here.x;
			if (left != turnedLeft && centred) {
				turnedLeft = left;
				Do("key Space");
			}
			else Do("wait 0.0166");
		}
		return done();
	}
}
