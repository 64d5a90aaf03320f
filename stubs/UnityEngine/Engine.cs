// Stand-in for the Unity player (not Unity): loads a scene built in code, runs its frames at 60 a second, and takes the typed commands as input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		const float FrameTime = 1f / 60;
		// The scenes by build index, each a method that creates its objects.
		public static readonly Dictionary<int, Action> Scenes = new Dictionary<int, Action>();
		// Every object in the scene, in creation order.
		public static readonly List<GameObject> Objects = new List<GameObject>();
		internal static readonly HashSet<KeyCode> KeysDown = new HashSet<KeyCode>();
		internal static RuntimePlatform Platform;
		internal static int PendingLevel = -1;
		static readonly List<Tuple<Object, float>> destroys = new List<Tuple<Object, float>>();
		static readonly List<Tuple<MonoBehaviour, IEnumerator, float>> routines = new List<Tuple<MonoBehaviour, IEnumerator, float>>();
		static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();
		static readonly Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();

		// Starts the player afresh: the saved ints are read, the scene is loaded and its first frame runs.
		public static void Start(int level, RuntimePlatform platform) {
			foreach (GameObject g in Objects.ToArray()) Remove(g);
			destroys.Clear();
			routines.Clear();
			touching.Clear();
			KeysDown.Clear();
			Platform = platform;
			PendingLevel = -1;
			Time.timeScale = 1;
			Time.time = 0;
			PlayerPrefs.Load();
			Load(level);
			Frame();
		}

		// Unity saves the PlayerPrefs when the player quits.
		public static void Quit() { PlayerPrefs.Save(); }

		// The prefab is taken out of the scene: it gets no messages and no Find sees it.
		public static GameObject Prefab(GameObject prefab) {
			foreach (GameObject g in prefab.Tree()) Objects.Remove(g);
			return prefab;
		}

		public static void Command(string line) {
			string[] words = line.Trim().Split((char[])null, 2, StringSplitOptions.RemoveEmptyEntries);
			string arg = words.Length > 1 ? words[1].Trim() : "";
			KeyCode key;
			float seconds;
			if (words.Length == 0) return;
			else if (words[0] == "key" && Enum.TryParse(arg, out key)) { KeysDown.Add(key); Frame(); }
			else if (words[0] == "down" || words[0] == "up" || words[0] == "exit") Pointer(words[0], arg);
			else if (words[0] == "click") {
				if (Pointer("down", arg) && Pointer("up", arg)) Wait(0.2f);
			}
			else if (words[0] == "wait" && float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) Wait(seconds);
			else if (words[0] == "show") { Frame(); foreach (GameObject g in Objects.Where(g => g.transform.parent == null)) Show(g, ""); }
			else Console.WriteLine("unknown command: " + line.Trim() + " (key NAME, down NAME, up NAME, exit NAME, click NAME, wait SECONDS, show)");
		}

		static void Wait(float seconds) {
			for (int i = Math.Max(1, (int)Math.Round(seconds / FrameTime)); i > 0; i--) Frame();
		}

		// The pointer presses on, lets go over or slides off the named object; a press is mouse button 0 going down.
		static bool Pointer(string action, string name) {
			GameObject target = GameObject.Find(name);
			if (target == null) { Console.WriteLine("no active object named " + name); return false; }
			if (action == "down") KeysDown.Add(KeyCode.Mouse0);
			Send(target, action == "down" ? "OnMouseDown" : action == "up" ? "OnMouseUp" : "OnMouseExit");
			Frame();
			return true;
		}

		static void Show(GameObject g, string indent) {
			if (!g.active) return;
			string line = indent + g.name + " " + g.transform.position;
			Vector3 scale = g.transform.localScale;
			if (scale.x != 1 || scale.y != 1 || scale.z != 1) line += " scale " + scale;
			foreach (Component c in g.components) {
				if (c is TextMesh) line += " text \"" + ((TextMesh)c).text + "\"";
				else if (c is SpriteRenderer && ((SpriteRenderer)c).enabled) line += " sprite " + Name(((SpriteRenderer)c).sprite);
				else if (c is Renderer && ((Renderer)c).enabled && ((Renderer)c).sharedMaterial != null)
					line += " material " + ((Renderer)c).sharedMaterial.name + " " + ((Renderer)c).sharedMaterial.color;
			}
			Console.WriteLine(line);
			foreach (Transform child in g.transform.children) Show(child.gameObject, indent + "  ");
		}

		static string Name(Object o) { return o == null ? "none" : o.name; }
		internal static string Number(float f) { return (Math.Round(f, 2) + 0.0).ToString(CultureInfo.InvariantCulture); }

		// One frame: Starts, falling bodies, triggers, Update, coroutines, LateUpdate, then destroys and a pending load.
		static void Frame() {
			Time.unscaledDeltaTime = FrameTime;
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			for (int i = 0; i < Objects.Count; i++)
				foreach (MonoBehaviour b in Objects[i].components.OfType<MonoBehaviour>().ToArray())
					if (!b.started && b.gameObject.activeInHierarchy) { b.started = true; Send(b, "Start"); }
			foreach (Rigidbody body in Active<Rigidbody>().Where(r => !r.isKinematic && r.useGravity)) {
				body.velocity = body.velocity + Vector3.down * (9.81f * Time.deltaTime);
				body.transform.position = body.transform.position + body.velocity * Time.deltaTime;
			}
			Triggers();
			Each("Update");
			foreach (var routine in routines.ToArray()) {
				if (routine.Item1.destroyed) routines.Remove(routine);
				else if (Time.time >= routine.Item3) { routines.Remove(routine); StartCoroutine(routine.Item1, routine.Item2); }
			}
			Each("LateUpdate");
			KeysDown.Clear();
			foreach (var due in destroys.Where(d => Time.time >= d.Item2).ToArray()) { destroys.Remove(due); Remove(due.Item1); }
			if (PendingLevel >= 0) {
				int level = PendingLevel;
				PendingLevel = -1;
				foreach (GameObject g in Objects.Where(g => g.transform.parent == null && !g.kept).ToArray()) Remove(g);
				Load(level);
			}
		}

		static void Load(int level) {
			int first = Objects.Count;
			Scenes[level]();
			foreach (GameObject g in Objects.Skip(first).ToArray()) Awake(g);
		}

		static void Awake(GameObject g) {
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToArray()) Send(b, "Awake");
		}

		static void Each(string message) {
			foreach (MonoBehaviour b in Active<MonoBehaviour>().ToArray()) if (b.started && b.gameObject.activeInHierarchy) Send(b, message);
		}

		internal static IEnumerable<T> Active<T>() where T : Component {
			return Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>());
		}

		// When a box starts or stops overlapping a trigger box, both objects are told, with the other's collider.
		static void Triggers() {
			Collider[] boxes = Active<Collider>().Where(c => c.enabled).ToArray();
			var now = new HashSet<Tuple<Collider, Collider>>();
			for (int i = 0; i < boxes.Length; i++)
				for (int j = i + 1; j < boxes.Length; j++)
					if ((boxes[i].isTrigger || boxes[j].isTrigger) && Overlap(boxes[i], boxes[j])) now.Add(Tuple.Create(boxes[i], boxes[j]));
			foreach (var pair in now.Where(p => !touching.Contains(p)).ToArray()) {
				Send(pair.Item1.gameObject, "OnTriggerEnter", pair.Item2);
				Send(pair.Item2.gameObject, "OnTriggerEnter", pair.Item1);
			}
			foreach (var pair in touching.Where(p => !now.Contains(p) && Touchable(p.Item1) && Touchable(p.Item2)).ToArray()) {
				Send(pair.Item1.gameObject, "OnTriggerExit", pair.Item2);
				Send(pair.Item2.gameObject, "OnTriggerExit", pair.Item1);
			}
			touching = now;
		}

		static bool Touchable(Collider c) { return !c.destroyed && c.enabled && c.gameObject.activeInHierarchy; }

		static bool Overlap(Collider a, Collider b) {
			return a.min.x < b.max.x && b.min.x < a.max.x && a.min.y < b.max.y && b.min.y < a.max.y && a.min.z < b.max.z && b.min.z < a.max.z;
		}

		// Calls the method of that name, private ones too, on each behaviour of the object that is not destroyed.
		internal static void Send(GameObject g, string message, object value = null) {
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToArray()) Send(b, message, value);
		}

		static void Send(MonoBehaviour b, string message, object value = null) {
			var key = Tuple.Create(b.GetType(), message);
			MethodInfo method;
			if (!methods.TryGetValue(key, out method))
				methods[key] = method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null && !b.destroyed)
				method.Invoke(b, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
		}

		// Runs the coroutine up to its next yield; a WaitForSeconds resumes it after that much scaled time, anything else next frame.
		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine) {
			if (!routine.MoveNext()) return;
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			routines.Add(Tuple.Create(owner, routine, Time.time + (wait == null ? 0 : wait.seconds)));
		}

		internal static void Destroy(Object obj, float at) { destroys.Add(Tuple.Create(obj, at)); }

		internal static void Remove(Object obj) {
			GameObject g = obj as GameObject;
			if (obj.destroyed) return;
			if (g is null) {
				Component c = (Component)obj;
				c.gameObject.components.Remove(c);
				c.destroyed = true;
				return;
			}
			if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
			foreach (GameObject part in g.Tree().ToArray()) {
				Objects.Remove(part);
				part.destroyed = true;
				foreach (Component c in part.components) c.destroyed = true;
			}
		}

		// Copies the prefab into the scene: each component is constructed anew and gets the fields of the original, with references
		// into the copied hierarchy pointing at the copy; then the copy's Awake runs.
		internal static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
			var copies = new Dictionary<object, object>();
			GameObject copy = Copy(original, null, copies);
			foreach (var pair in copies.Where(p => p.Key is Component && !(p.Key is Transform)))
				for (Type t = pair.Key.GetType(); t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						object value = field.GetValue(pair.Key), mapped;
						field.SetValue(pair.Value, value != null && copies.TryGetValue(value, out mapped) ? mapped : value);
					}
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (GameObject g in copy.Tree().ToArray()) Awake(g);
			return copy;
		}

		static GameObject Copy(GameObject original, Transform parent, Dictionary<object, object> copies) {
			var copy = new GameObject(original.name) { tag = original.tag, layer = original.layer, active = original.active };
			copies[original] = copy;
			copies[original.transform] = copy.transform;
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localScale = original.transform.localScale;
			copy.transform.rotation = original.transform.rotation;
			foreach (Component c in original.components.Where(c => !(c is Transform)))
				copies[c] = copy.Add((Component)Activator.CreateInstance(c.GetType()));
			foreach (Transform child in original.transform.children)
				Copy(child.gameObject, copy.transform, copies);
			return copy;
		}
	}
}
