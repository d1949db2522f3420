/*
 * Runs the game from typed lines. The constructor builds MenuScene through PlayerLoop. Run turns
 * each line into mouse, touch, tilt or key input and runs PlayerLoop frames with it. Show prints
 * the scenes loaded since the last Show, the active texts and gun models, a changed Gun turn, and
 * the grouped sounds, animations, particles and ads. The loaded list is filled by the buildScene
 * callback and emptied by Show, so Frames can spot a scene change by its growth. Show also empties
 * PlayerLoop's record and keeps the last angles, so each output tells only what is new.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// Does the engine's part for the example: loads the scenes, turns each typed line into input and
/// frames, and tells what a player would see and hear after it.
/// </summary>
public class Game {

	public readonly Scenes scenes = new Scenes();
	/// <summary>
	/// Names of the scenes built since the last Show, in order; buildScene appends to it and Show
	/// empties it.
	/// </summary>
	readonly List<string> loaded = new List<string>();
	/// <summary>
	/// The Gun area's angles as last printed, or null when no active Gun was found; Show prints
	/// angles only when they differ from this.
	/// </summary>
	string lastAngles;

	// Starts in MenuScene with nothing saved.
	public Game () {
		// The game starts with no saved values left from before.
		PlayerPrefs.DeleteAll();
		PlayerLoop.hasQuit = false;
		// Every scene build goes through here, including the ones a pending LoadLevel makes at the
		// end of a frame, so loaded always tells which scenes came.
		PlayerLoop.buildScene = name => { loaded.Add(name); scenes.Build(name); };
		PlayerLoop.LoadLevel("MenuScene");
		// One frame runs Start and the first Update of MenuScene.
		Frames(1, false);
		// With loaded empty, Show names the scene through loadedLevelName, and nothing recorded in
		// that first frame is printed.
		loaded.Clear();
		PlayerLoop.record.Clear();
	}

	public bool HasQuit {
		get { return PlayerLoop.hasQuit; }
	}

	// Runs one typed line and returns what it shows.
	public string Run (string line) {
		string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		string command = words.Length > 0 ? words[0] : "";
		int n;
		float x;
		float y;
		if (command == "tap" && words.Length > 1) {
			return Press(string.Join(" ", words.Skip(1)), 1);
		}
		// The name may contain spaces, so it is every word between the command and the last word,
		// which must be a plain count; "hold Select Gun 3" presses Select Gun for 3 frames.
		if (command == "hold" && words.Length > 2 && Count(words[words.Length - 1], out n)) {
			return Press(string.Join(" ", words.Skip(1).Take(words.Length - 2)), n);
		}
		if (command == "wait" && words.Length == 2 && Count(words[1], out n)) {
			Frames(n, false);
			return Show();
		}
		if (command == "drag" && words.Length == 4 && Number(words[1], out x) && Number(words[2], out y) && Count(words[3], out n)) {
			if (!Point("Gun")) {
				return "no active object named Gun\n";
			}
			// The touch is set once and stays for all n frames, because Frames clears it only at
			// the end.
			Input.touches = new[] { new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(x, y) } };
			Frames(n, false);
			return Show();
		}
		if (command == "tilt" && words.Length == 4 && Number(words[1], out x) && Number(words[2], out y) && Count(words[3], out n)) {
			Input.acceleration = new Vector3(x, y, 0);
			Frames(n, false);
			return Show();
		}
		if (command == "back" && words.Length == 1) {
			// Escape is held for one frame and gone in the next, and GetKeyUp is true only in that
			// second frame.
			Input.keysHeld.Add(KeyCode.Escape);
			Frames(1, false);
			Frames(1, false);
			return Show();
		}
		// An empty line also ends here, because its command is "".
		return "unknown line: " + line + "\n";
	}

	// The pointer on the object, pressed for n frames and released in the next.
	string Press (string name, int n) {
		if (!Point(name)) {
			return "no active object named " + name + "\n";
		}
		Frames(n, true);
		Frames(1, false);
		return Show();
	}

	bool Point (string name) {
		// Takes the first active object of that name, in creation order.
		GameObject target = PlayerLoop.scene.FirstOrDefault(go => go.activeInHierarchy && go.name == name);
		if (target == null) {
			return false;
		}
		BoxCollider box = target.GetComponent<BoxCollider>();
		Vector3 place = target.transform.position + (box != null ? box.center : Vector3.zero);
		GameObject camera = PlayerLoop.scene.First(go => go.GetComponent<Camera>() != null);
		// ScreenPointToRay adds the pointer's x and y to the camera's position, so subtracting the
		// camera's position sends the ray through the target; a camera at (0, 0, -10) and a button
		// at (0, 10, 0) give (0, 10, 10), and the ray starts at (0, 10, -10).
		Input.mousePosition = place - camera.transform.position;
		return true;
	}

	// Runs n frames with this input, then clears it. A scene loaded by the last frame runs its
	// first frame too, as a player sees it only then.
	void Frames (int n, bool held) {
		for (int i = 0; i < n && !HasQuit; i++) {
			Input.mouseButtonHeld = held;
			int scenesBefore = loaded.Count;
			PlayerLoop.RunFrame();
			// This happens only after the last frame. While that frame built a scene, one more
			// frame runs with no input so the new scene's Start and first Update show. It repeats
			// while each such frame loads yet another scene.
			while (i == n - 1 && loaded.Count > scenesBefore && !HasQuit) {
				scenesBefore = loaded.Count;
				Input.mouseButtonHeld = false;
				Input.keysHeld.Clear();
				PlayerLoop.RunFrame();
			}
		}
		// Input is cleared after the frames, so touches and tilt, which would otherwise stay, do
		// not carry into the next line.
		Input.mouseButtonHeld = false;
		Input.keysHeld.Clear();
		Input.touches = new Touch[0];
		Input.acceleration = Vector3.zero;
	}

	public string Show () {
		StringBuilder text = new StringBuilder();
		// Scenes passed through are joined, as in "LoadingScene > GunScene".
		text.Append("scene: ").Append(loaded.Count > 0 ? string.Join(" > ", loaded) : Application.loadedLevelName).Append('\n');
		loaded.Clear();
		if (HasQuit) {
			text.Append("quit\n");
		}
		foreach (GameObject go in PlayerLoop.scene.Where(go => go.activeInHierarchy && go.GetComponent<TextMesh>() != null)) {
			text.Append(go.name).Append(": ").Append(go.GetComponent<TextMesh>().text).Append('\n');
		}
		foreach (GameObject model in scenes.gunModels.Where(model => model.activeInHierarchy)) {
			text.Append("gun: ").Append(model.name).Append('\n');
		}
		GameObject area = PlayerLoop.scene.FirstOrDefault(go => go.name == "Gun" && go.activeInHierarchy);
		// Vector3 prints two decimals, so a turn smaller than 0.005 is not shown as a change.
		string angles = area != null ? area.transform.localEulerAngles.ToString() : null;
		if (angles != null && angles != lastAngles) {
			text.Append("angles: ").Append(angles).Append('\n');
		}
		// This is stored even when null, so a Gun that shows again prints its angles again.
		lastAngles = angles;
		// Kinds appear in the order of their first entry, and repeats within a kind are folded, so
		// three of one sound print as that name followed by " x3".
		foreach (IGrouping<string, string> kind in PlayerLoop.record.GroupBy(entry => entry.Key, entry => entry.Value)) {
			text.Append(kind.Key).Append(": ");
			text.Append(string.Join(", ", kind.GroupBy(what => what).Select(what => what.Count() > 1 ? what.Key + " x" + what.Count() : what.Key)));
			text.Append('\n');
		}
		PlayerLoop.record.Clear();
		return text.ToString();
	}

	static bool Count (string word, out int n) {
		// Only digits pass, with no sign or spaces, so "-1" or "+3" makes the line unknown.
		return int.TryParse(word, NumberStyles.None, CultureInfo.InvariantCulture, out n);
	}

	static bool Number (string word, out float x) {
		// Invariant culture, so the decimal mark is a dot; a sign and an exponent are allowed.
		return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out x);
	}
}
