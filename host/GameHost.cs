/*
 * Drives the game from a script of text commands. Run prepares prefs, the random seed, the
 * resource root and the scenes, loads Menu, and then echoes each command line and passes it to
 * Execute. It stops at quit, at the end of input, or when the engine asks to quit. Touch commands
 * find an object by its name path and place it on the screen through the active touch controller's
 * camera. They raycast as that controller would to report what a finger there would hit, then feed
 * Began, Moved and Ended touches one frame apart. Resolve and PathOf use the same path form,
 * counting only active siblings.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Plays the engine's part: starts the game at the Menu scene, runs frames at 60 a second, and takes
/// a player's touches, keys and the ball's contacts as typed commands, one a line.
/// </summary>
public static class GameHost
{
	/// <summary>
	/// Shared by every static method; Run sets it before any command runs.
	/// </summary>
	private static TextWriter output;

	public static void Run(TextReader input, TextWriter writer, string prefsFile, int seed)
	{
		output = writer;
		Engine.Output = writer;
		PlayerPrefs.FilePath = prefsFile;
		// Loaded before the first level so the Menu scene starts from the prefs file given.
		PlayerPrefs.Load();
		UnityEngine.Random.seed = seed;
		Resources.Root = Path.Combine(AppContext.BaseDirectory, "Resources");
		Scenes.Register();
		Engine.LoadFirstLevel("Menu");
		string line;
		while (!Engine.QuitRequested && (line = input.ReadLine()) != null)
		{
			line = line.Trim();
			// Blank lines and # lines are skipped without an echo.
			if (line.Length == 0 || line.StartsWith("#")) continue;
			// The echo comes before the command's output, so each result follows its command in
			// the transcript.
			output.WriteLine("> " + line);
			// Breaking here still reaches the save and flush after the loop.
			if (line == "quit") break;
			Execute(line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
		}
		PlayerPrefs.Save();
		output.Flush();
	}

	/// <summary>
	/// Invariant culture, so "0.5" parses the same under any locale; bad text throws.
	/// </summary>
	private static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	private static void Execute(string[] args)
	{
		// args[0] always exists, since empty lines are skipped and empty entries removed. A
		// missing argument further on throws.
		switch (args[0])
		{
		case "wait":
			// Seconds become frames at 60 a second: "wait 0.5" runs 30 frames.
			Frames(Mathf.RoundToInt(Number(args[1]) * 60));
			break;
		case "tap":
			// A tap is a drag of no distance: Began then Ended, two frames, with no Moved touches.
			Drag(Resolve(args[1]), 0, 0, 0);
			break;
		case "drag":
			// Without a fourth argument the drag takes 0.3 s, which is 18 Moved frames.
			Drag(Resolve(args[1]), Number(args[2]), Number(args[3]), args.Length > 4 ? Number(args[4]) : 0.3f);
			break;
		case "swipe":
			// Swipe starts from the first active SwipeController's object, so it needs no path.
			SwipeController area = Engine.SceneObjects().Select(o => o.GetComponent<SwipeController>()).FirstOrDefault(s => s != null && s.gameObject.activeInHierarchy);
			Drag(area == null ? null : area.gameObject, Number(args[1]), Number(args[2]), Number(args[3]));
			break;
		case "hit":
			GameObject ball = GameObject.Find("Ball"), target = Resolve(args[1]);
			// Reports contact between the object named Ball and the target, then advances one
			// frame.
			output.WriteLine(ball != null && target != null && Physics.Contact(ball, target) ? "contact" : "no contact");
			Frames(1);
			break;
		case "key":
			// Its argument is ignored: Escape is held for one frame and released for one more.
			Input.PressKey(KeyCode.Escape);
			Frames(1);
			Input.ReleaseKey(KeyCode.Escape);
			Frames(1);
			break;
		case "show":
			GameObject go = Resolve(args[1]);
			output.WriteLine(go == null ? "not found" : Describe(go));
			break;
		case "list":
			// Lists only collider objects that the raycast at their own screen point reaches
			// first, i.e. the ones a tap would land on.
			foreach (GameObject o in Engine.SceneObjects().Where(o => o.collider != null && Reach(ScreenPoint(o)) == o)) output.WriteLine(PathOf(o));
			break;
		case "prefs":
			foreach (KeyValuePair<string, object> kv in PlayerPrefs.Entries) output.WriteLine(kv.Key + " = " + PlayerPrefs.Format(kv.Value));
			break;
		case "scene":
			output.WriteLine(Application.loadedLevelName);
			break;
		default:
			output.WriteLine("unknown command");
			break;
		}
	}

	private static void Frames(int count)
	{
		// Stops early if a frame asks to quit.
		for (int i = 0; i < count && !Engine.QuitRequested; i++) Engine.Frame();
	}

	/// <summary>
	/// The finger goes down at the object's point on the screen, moves by dx,dy pixels over the
	/// seconds given (a Moved touch each frame) and comes up: the scene's touch controller decides
	/// what it touches. Says what took the touch when it is not the object named.
	/// </summary>
	private static void Drag(GameObject go, float dx, float dy, float seconds)
	{
		if (go == null)
		{
			output.WriteLine("not found");
			return;
		}
		Vector2 start = ScreenPoint(go);
		if (!OnScreen(start))
		{
			output.WriteLine("off the screen");
			return;
		}
		GameObject reached = Reach(start);
		// This is only reported; the drag still goes ahead at that point.
		if (reached != go) output.WriteLine("touched " + (reached == null ? "nothing" : PathOf(reached)));
		Finger(TouchPhase.Began, start);
		// With 0.3 s there are 18 steps, and Moved step i lies at start + d·i/18, so the last one
		// reaches the end point.
		int steps = Math.Max(1, Mathf.RoundToInt(seconds * 60));
		for (int i = 1; i <= steps && (dx != 0 || dy != 0); i++) Finger(TouchPhase.Moved, new Vector2(start.x + dx * i / steps, start.y + dy * i / steps));
		Finger(TouchPhase.Ended, new Vector2(start.x + dx, start.y + dy));
		// Cleared so no touch lingers into later frames.
		Input.touches.Clear();
	}

	private static void Finger(TouchPhase phase, Vector2 at)
	{
		// Only one finger is ever down.
		Input.touches.Clear();
		Input.touches.Add(new Touch { phase = phase, position = at });
		// The mouse position follows the finger as well.
		Input.mousePosition = at;
		Frames(1);
	}

	private static STouchSCamController Controller()
	{
		// The first one, in scene object order, that is enabled and active.
		return Engine.SceneObjects().Select(o => o.GetComponent<STouchSCamController>()).FirstOrDefault(c => c != null && c.enabled && c.gameObject.activeInHierarchy);
	}

	private static Camera TouchCamera(STouchSCamController controller)
	{
		return controller != null && controller.cam != null ? controller.cam : Camera.main;
	}

	/// <summary>
	/// The middle of the part of the object's box (its collider's, else its point) that the touch
	/// controller's camera shows on the screen; a point off the screen when none of it shows.
	/// </summary>
	private static Vector2 ScreenPoint(GameObject go)
	{
		Camera cam = TouchCamera(Controller());
		// With no camera every object maps to the screen's centre.
		if (cam == null) return new Vector2(Screen.width / 2f, Screen.height / 2f);
		Bounds box = go.collider != null ? go.collider.bounds : new Bounds(go.transform.position, Vector3.zero);
		Vector3 a = cam.WorldToScreenPoint(box.min), b = cam.WorldToScreenPoint(box.max);
		// Clamping to the screen means a box wholly off it gets left > right. Box x −30..−10 gives
		// left 0 and right −10, so the midpoint −5 falls off the screen.
		float left = Math.Max(Math.Min(a.x, b.x), 0), right = Math.Min(Math.Max(a.x, b.x), Screen.width);
		float bottom = Math.Max(Math.Min(a.y, b.y), 0), top = Math.Min(Math.Max(a.y, b.y), Screen.height);
		return new Vector2((left + right) / 2, (bottom + top) / 2);
	}

	private static bool OnScreen(Vector2 p)
	{
		return p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height;
	}

	/// <summary>
	/// What the touch controller's raycast finds at that point of the screen now.
	/// </summary>
	private static GameObject Reach(Vector2 p)
	{
		STouchSCamController controller = Controller();
		Camera cam = TouchCamera(controller);
		RaycastHit hit;
		// Uses the controller's own distance and layer mask, so the hit matches what it would
		// touch.
		return OnScreen(p) && controller != null && cam != null && Physics.Raycast(cam.ScreenPointToRay(p), out hit, controller.distance, controller.layerMask) ? hit.transform.gameObject : null;
	}

	/// <summary>
	/// An active object by its path of names from the root; name[i] picks the i-th of same-named
	/// siblings.
	/// </summary>
	private static GameObject Resolve(string path)
	{
		IEnumerable<Transform> level = Engine.SceneObjects().Where(o => o.transform.parent == null).Select(o => o.transform);
		Transform found = null;
		foreach (string part in path.Split('/'))
		{
			string name = part;
			int index = 0;
			int bracket = part.IndexOf('[');
			// bracket > 0 keeps the name non-empty: "Ball[1]" gives name Ball, index 1. A
			// non-numeric index throws.
			if (bracket > 0 && part.EndsWith("]"))
			{
				name = part.Substring(0, bracket);
				index = int.Parse(part.Substring(bracket + 1, part.Length - bracket - 2));
			}
			// Counts only active same-named objects at this level, so [i] skips i of them.
			found = level.Where(t => t.name == name && t.gameObject.activeInHierarchy).Skip(index).FirstOrDefault();
			if (found == null) return null;
			// The next part is matched among found's direct children.
			level = found.Cast<Transform>();
		}
		return found.gameObject;
	}

	private static string PathOf(GameObject go)
	{
		Transform t = go.transform;
		IEnumerable<Transform> siblings = t.parent == null ? Engine.SceneObjects().Where(o => o.transform.parent == null).Select(o => o.transform) : t.parent.Cast<Transform>();
		List<Transform> same = siblings.Where(s => s.name == t.name && s.gameObject.activeInHierarchy).ToList();
		// The [i] suffix appears only when two or more active siblings share the name, so unique
		// names stay bare.
		string part = same.Count > 1 ? t.name + "[" + same.IndexOf(t) + "]" : t.name;
		return t.parent == null ? part : PathOf(t.parent.gameObject) + "/" + part;
	}

	private static string Describe(GameObject go)
	{
		List<string> parts = new List<string>();
		parts.Add("active=" + go.activeInHierarchy.ToString().ToLower());
		parts.Add("pos=" + go.transform.position);
		parts.Add("scale=" + go.transform.localScale);
		TextMesh text = go.GetComponent<TextMesh>();
		// Newlines are escaped so the whole description stays on one output line.
		if (text != null) parts.Add("text=\"" + text.text.Replace("\n", "\\n") + "\"");
		Renderer r = go.renderer;
		if (r != null)
		{
			Material m = r.sharedMaterial;
			parts.Add("renderer=" + (r.enabled ? "on" : "off"));
			if (m != null) parts.Add("material=" + m.name + " alpha=" + m.color.a.ToString("0.00", CultureInfo.InvariantCulture) + (m.mainTexture != null ? " texture=" + m.mainTexture.name : ""));
		}
		Collider c = go.collider;
		if (c != null) parts.Add("collider=" + (c.enabled ? "on" : "off"));
		Rigidbody body = go.rigidbody;
		if (body != null) parts.Add("velocity=" + body.velocity);
		foreach (AudioSource a in go.GetComponents<AudioSource>())
		{
			parts.Add("audio: volume=" + a.volume.ToString("0.00", CultureInfo.InvariantCulture) + " mute=" + a.mute.ToString().ToLower() + " played=" + a.playCount);
		}
		Animator animator = go.GetComponent<Animator>();
		if (animator != null) parts.Add("animator: " + string.Join(" ", animator.bools.Select(b => b.Key + "=" + b.Value.ToString().ToLower())));
		Animation animation = go.animation;
		if (animation != null) parts.Add("animation=" + (animation.playing ?? "none"));
		Camera cam = go.GetComponent<Camera>();
		if (cam != null) parts.Add("camera=" + (cam.enabled ? "on" : "off"));
		return string.Join(" ", parts);
	}
}
