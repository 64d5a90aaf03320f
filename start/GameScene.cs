/*
 * Builds every object of the scene in code, in an order the lookups need. Set fills a component's
 * empty public fields by matching them to objects made earlier, so each Set call sees only what
 * exists by then. UI and StoreManager are therefore filled after all the panels and buttons.
 * Player, tile and coin objects are built as prefabs and taken out of the scene. Material colours
 * come from the shared counter colours, which Build resets first.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Game {

	// The game scene, build index 1, made in code in place of Unity's scene file: just the objects that the scripts look up or hold
	// in fields, with blank placeholder sprites, materials and sounds.
	public static class GameScene {

		/// <summary>
		/// Counts the materials made since Build began; Material turns each count into a colour.
		/// </summary>
		static int colours;

		/// <summary>
		/// Engine.Load calls this for index 1 and then sends Awake to every object created here.
		/// </summary>
		public static void Build() {
			// Resetting makes each reload give the same materials the same colours.
			colours = 0;
			new GameObject("GameManager").AddComponent<GameManager>();

			GameObject sound = new GameObject("SoundManager");
			sound.AddComponent<AudioSource>();
			// At this point the scene holds only GameManager and SoundManager, so a GameObject
			// field named after a later object stays null.
			Set(sound.AddComponent<SoundManager>());

			GameObject music = new GameObject("BGM");
			AudioSource source = music.AddComponent<AudioSource>();
			source.clip = new AudioClip { name = "BGMusic" };
			music.AddComponent<BGMmanager>().BGMusic = source;

			GameObject mainMenu = new GameObject("MainMenuUI");
			Buttons(mainMenu, "btnPlay", "btnHelp", "btnHighscore", "btnStore");
			Text(mainMenu, "HighscoreText");
			GameObject hardcoremode = Child(mainMenu, "Hardcoremode");
			SpriteRenderer checkbox = Buttons(hardcoremode, "btnHardcore")[0].AddComponent<SpriteRenderer>();

			GameObject mainGame = new GameObject("MainGameUI");
			Buttons(mainGame, "btnPause");
			Text(mainGame, "ScoreText", "CoinsText");
			Buttons(new GameObject("PauseUI"), "btnResume", "btnMainMenu_Pause");
			Buttons(new GameObject("HelpUI"), "btnMainMenu_Help");
			GameObject highscore = new GameObject("HighscoreUI");
			Buttons(highscore, "btnMainMenu_Highscore");
			Text(highscore, "HighscoreHighscoreUI", "HardcoreHighscoreUI");
			GameObject gameOver = new GameObject("GameOverUI");
			Buttons(gameOver, "btnMainMenu_GameOver");
			Text(gameOver, "GameOverScore", "GameOverHighscore");
			GameObject storeUI = new GameObject("StoreUI");
			Buttons(storeUI, "btnMainMenu_Store");
			GameObject[] items = Buttons(storeUI, Enumerable.Range(0, 9).Select(i => "btnItem" + i).ToArray());
			foreach (GameObject item in items) item.AddComponent<SpriteRenderer>();
			Text(storeUI, "Coins");

			// UI is filled after every panel exists. Its Checkbox sprite, or a placeholder if that
			// field was empty, goes on the hardcore checkbox.
			checkbox.sprite = Set(new GameObject("UI").AddComponent<UI>()).Checkbox;
			StoreManager store = Set(new GameObject("StoreManager").AddComponent<StoreManager>());
			// GetField gives null for a name StoreManager lacks, and SetValue on that null throws.
			for (int i = 0; i < items.Length; i++) typeof(StoreManager).GetField("ItemButton" + i).SetValue(store, items[i]);
			new GameObject("MainMenuButton").AddComponent<MainMenuButton>().item = items;

			GameObject coin = Coin();
			// These are counts 1 to 5 if nothing has used the counter before them.
			Material[] mat = Enumerable.Range(0, 5).Select(i => Material("mat" + i)).ToArray();
			Levelgenerator generator = new GameObject("Levelgenerator").AddComponent<Levelgenerator>();
			// Both tile prefabs share the same coin prefab and the same materials array.
			generator.CubePrefab = Tile("Cube", coin, mat);
			generator.StartCubePrefab = Tile("StartCube", coin, mat);

			GameObject spawn = new GameObject("SpawnPoint");
			spawn.transform.position = new Vector3(0, 1.5f, 0);
			// matColor0 is read after Set has run on the store, so an empty Material field there
			// already holds a placeholder.
			spawn.AddComponent<SpawnPoint>().PlayerPrefab = Player(store.matColor0);

			GameObject camera = new GameObject("Main Camera");
			camera.transform.position = new Vector3(0, 10, 0);
			camera.AddComponent<CameraFollow>();
		}

		// The player stands 1.25 above the tiles' centres: its box reaches down into the tile under it and up through the coins,
		// and GroundChecker's one-unit ray, from half a unit below the player, reaches the tile's top.
		static GameObject Player(Material colour) {
			GameObject player = new GameObject("Player") { tag = "Player" };
			player.AddComponent<PlayerController>();
			player.AddComponent<Renderer>().material = colour;
			Box(player, new Vector3(0.5f, 2, 0.5f), true);
			Child(player, "PlayerSprite").AddComponent<SpriteRenderer>().sprite = new Sprite { name = "PlayerSprite" };
			Child(player, "GroundChecker").AddComponent<GroundChecker>().transform.localPosition = new Vector3(0, -0.5f, 0);
			// Removes the whole tree from Engine.Objects, so the prefab gets no Start or Update.
			return Engine.Prefab(player);
		}

		static GameObject Tile(string name, GameObject coin, Material[] mat) {
			// Raycast tests the bit 1 << layer, so a mask must include bit 9 to hit tiles.
			GameObject tile = new GameObject(name) { tag = "Ground", layer = 9 };
			Cube cube = tile.AddComponent<Cube>();
			cube.ItemPrefab = coin;
			cube.mat = mat;
			tile.AddComponent<Renderer>();
			// This box is not a trigger, but Triggers still reports it when a trigger box, such as
			// the player's or a coin's, overlaps it.
			Box(tile, new Vector3(1, 1, 1), false);
			// Kinematic bodies are skipped by the engine's gravity step, so tiles stay put.
			tile.AddComponent<Rigidbody>().isKinematic = true;
			return Engine.Prefab(tile);
		}

		static GameObject Coin() {
			GameObject coin = new GameObject("Coin");
			Items items = coin.AddComponent<Items>();
			coin.AddComponent<Renderer>().material = Material("Coin");
			Box(coin, new Vector3(0.5f, 0.5f, 0.5f), true);
			Child(coin, "CoinSprite").AddComponent<SpriteRenderer>().sprite = new Sprite { name = "CoinSprite" };
			items.PS = Child(coin, "PS");
			// While inactive, PS is left out of activeInHierarchy, Find and messages until
			// SetActive(true).
			items.PS.SetActive(false);
			return Engine.Prefab(coin);
		}

		static void Box(GameObject owner, Vector3 size, bool trigger) {
			Collider box = owner.AddComponent<Collider>();
			box.size = size;
			box.isTrigger = trigger;
		}

		static GameObject Child(GameObject parent, string name) {
			GameObject child = new GameObject(name);
			// Setting parent keeps the world position. Callers here have parents at the origin, so
			// the child's local offset starts at zero.
			child.transform.parent = parent.transform;
			return child;
		}

		static GameObject[] Buttons(GameObject parent, params string[] names) {
			// Returns the buttons in the order of names, each with a Buttons component.
			return names.Select(name => { GameObject button = Child(parent, name); button.AddComponent<Buttons>(); return button; }).ToArray();
		}

		static void Text(GameObject parent, params string[] names) {
			foreach (string name in names) Child(parent, name).AddComponent<TextMesh>();
		}

		// Materials get distinct colours.
		static Material Material(string name) {
			int n = ++colours;
			// Gives the base-3 digits of n, halved. For example n = 5 gives (1, 0.5, 0). Counts 1
			// to 27 all differ, and 28 repeats 1.
			return new Material { name = name, color = new Color(n % 3 / 2f, n / 3 % 3 / 2f, n / 9 % 3 / 2f) };
		}

		// As the scene file would: each empty reference field gets the object of its name, and each empty sprite, material or
		// sound field a blank placeholder named after it.
		static T Set<T>(T component) where T : Component {
			foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public)) {
				// Fields that already hold a value are kept as they are.
				if (field.GetValue(component) != null) continue;
				// Prefabs and objects not yet created are not in Objects, so they never match.
				GameObject named = Engine.Objects.FirstOrDefault(g => g.name == field.Name);
				// A GameObject field with no object of its name is set to null.
				if (field.FieldType == typeof(GameObject)) field.SetValue(component, named);
				else if (field.FieldType == typeof(TextMesh) && named != null) field.SetValue(component, named.GetComponent<TextMesh>());
				else if (field.FieldType == typeof(Sprite)) field.SetValue(component, new Sprite { name = field.Name });
				else if (field.FieldType == typeof(AudioClip)) field.SetValue(component, new AudioClip { name = field.Name });
				else if (field.FieldType == typeof(Material)) field.SetValue(component, Material(field.Name));
			}
			return component;
		}
	}
}
