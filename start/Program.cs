using System;
using UnityEngine;

namespace Game {

	// The start: loads the game scene as Unity's player would, then hands each typed line to the engine's stand-in.
	public static class Program {

		public static void Main(string[] args) {
			Boot(args.Length > 0 ? (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), args[0]) : RuntimePlatform.LinuxPlayer);
			string line;
			while ((line = Console.ReadLine()) != null) Engine.Command(line);
			Engine.Quit();
		}

		public static void Boot(RuntimePlatform platform) {
			Engine.Scenes[1] = GameScene.Build;
			Engine.Start(1, platform);
		}
	}
}
