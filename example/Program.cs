// The start: does the Unity player's part for the game (scenes, frames, input, button clicks), on commands typed one a line.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Host {
	static Host() => Scenes.Register();

	public static void Main(string[] args) {
		Start(args.Length > 0 ? args[0] : "menu");
		string line;
		// Stops at end of input, on the line quit, or once the game calls Application.Quit, which
		// is checked before each line is read.
		while (!Engine.quit && (line = Console.ReadLine()) != null && line != "quit") {
			Run(line);
		}
	}

	public static void Start(string scene) => Engine.Load(scene);

	public static void Run(string line) {
		// Repeated spaces give no empty words; a blank line has no first word and gets the help
		// text.
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (w.FirstOrDefault()) {
			case "press":
				Input.mousePosition = Point(w);
				// Frame clears mouseDown at its end, so the press is a down event for one frame,
				// while held stays on until release.
				Input.mouseHeld = Input.mouseDown = true;
				Engine.Frame();
				break;
			case "drag":
				Vector3 from = Input.mousePosition, to = Point(w);
				int frames = w.Length > 3 ? int.Parse(w[3]) : 10;
				Input.mouseHeld = true;
				for (int i = 1; i <= frames; i++) {
					// Steps evenly from the last position: (0, 0) to (100, 50) over 10 frames
					// moves (10, 5) a frame and ends on the target.
					Input.mousePosition = from + (to - from) * ((float)i / frames);
					Engine.Frame();
				}
				break;
			case "release":
				Input.mouseHeld = false;
				Input.mouseUp = true;
				Engine.Frame();
				break;
			case "key":
				Input.keyDown = Enum.Parse<KeyCode>(w[1]);
				Engine.Frame();
				break;
			case "touches":
				Input.touchCount = int.Parse(w[1]);
				Engine.Frame();
				break;
			case "click":
				Click(w[1], w.Skip(2).ToArray());
				Engine.Frame();
				break;
			case "add":
				// The word names both the object and a type in gameEngine2's assembly; no frame
				// runs here, so the script's Start waits for the next frame.
				new GameObject(w[1]).AddComponent(typeof(gameEngine2).Assembly.GetType(w[1]));
				break;
			case "wait":
				// A frame is 0.02 s, so 1.5 s gives 75 frames.
				for (int i = (int)Math.Round(float.Parse(w[1]) / 0.02f); i > 0; i--) {
					Engine.Frame();
				}
				break;
			case "show":
				Show();
				break;
			default:
				Console.WriteLine("commands: press X Y, drag X Y [FRAMES], release, key NAME, touches N, click METHOD [ARG...], add SCRIPT, wait SECONDS, show, quit");
				break;
		}
	}

	static Vector3 Point(string[] w) => new Vector3(float.Parse(w[1]), float.Parse(w[2]), 0);

	// a UI button: the public method of the scene's script that has it
	static void Click(string method, string[] args) {
		foreach (MonoBehaviour script in Engine.objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToArray()) {
			// DeclaredOnly skips inherited methods; the first script, in object order, whose own
			// class declares the method wins.
			MethodInfo m = script.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
			if (m != null) {
				// Each parameter converts the word at its index, so "3" becomes int 3; extra words
				// are ignored.
				m.Invoke(script, m.GetParameters().Select((p, i) => Convert.ChangeType(args[i], p.ParameterType)).ToArray());
				return;
			}
		}
		Console.WriteLine("no script has " + method);
	}

	static void Show() {
		foreach (GameObject o in Engine.objects) {
			Vector3 p = o.transform.position, s = Camera.main.WorldToScreenPoint(p);
			// Screen coordinates appear only for points in front of the camera (z above 0).
			string line = o.name + " " + p + (s.z > 0 ? $" screen ({s.x:F0}, {s.y:F0})" : "");
			if (o.GetComponent<Text>() is Text text) line += $" text \"{text.text}\" {text.color}";
			if (o.GetComponent<Scrollbar>() is Scrollbar bar) line += $" size {bar.size:F2}";
			if (o.GetComponent<Image>() is Image image) line += " color " + image.color;
			if (o.GetComponent<Button>() is Button button) line += " interactable " + button.interactable;
			if (o.GetComponent<RectTransform>() is RectTransform panel) line += " local " + panel.localPosition;
			if (o.GetComponent<Rigidbody>() is Rigidbody body) line += $" kinematic {body.isKinematic} velocity {body.velocity}";
			Console.WriteLine(line);
		}
	}
}
