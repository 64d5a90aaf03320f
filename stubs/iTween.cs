// Small replacement for iTween's ValueTo and Hash (not the iTween library), written from their callers in src/Buttons.cs.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {

	Hashtable args;
	float elapsed;

	public static Hashtable Hash(params object[] args) {
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	// Moves a value from "from" to "to" over "time" seconds with easeoutquart, sending "onupdate" with the value each frame and
	// "oncomplete" at the end; a new ValueTo on the same object stops the one still running there.
	public static void ValueTo(GameObject target, Hashtable args) {
		iTween running = target.GetComponent<iTween>();
		if (running != null) DestroyImmediate(running);
		target.AddComponent<iTween>().args = args;
	}

	void Update() {
		elapsed += Equals(args["ignoretimescale"], true) ? Time.unscaledDeltaTime : Time.deltaTime;
		float from = (float)args["from"], to = (float)args["to"];
		float t = System.Math.Min(1, elapsed / (float)args["time"]);
		float eased = 1 - (1 - t) * (1 - t) * (1 - t) * (1 - t);
		SendMessage((string)args["onupdate"], from + (to - from) * eased);
		if (t < 1) return;
		if (args.ContainsKey("oncomplete")) SendMessage((string)args["oncomplete"]);
		Destroy(this);
	}
}
