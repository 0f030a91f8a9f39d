// The Unity player's and the scene's part for Boat Run: builds the scene's objects, runs the frames
// and turns typed commands into the scene's button taps, touch swipes and crashes.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class Scene
{
	/// <summary>
	/// Seconds of game time per frame, so "wait 2" runs 2 / 0.02 = 100 frames before the 10 that
	/// every command adds.
	/// </summary>
	public const float Step = 0.02f;
	public readonly GameObject boat, eric;
	public readonly start start;
	/// <summary>
	/// UI objects in creation order; Screen lists the active ones in this order, so its output
	/// follows the order of the Show calls below.
	/// </summary>
	readonly List<GameObject> screen = new List<GameObject>();

	public Scene()
	{
		// Clears the engine's static components, coroutines, clock and touches, so behaviours of
		// an earlier Scene no longer get frames; PlayerPrefs are kept, so saved scores carry over.
		Engine.Reset();
		boat = new GameObject("boat");
		eric = new GameObject("eric");
		var eric1 = new GameObject("eric1");
		eric.AddComponent<Rigidbody>();
		eric1.AddComponent<Rigidbody>();
		eric.AddComponent<hit>();
		eric1.AddComponent<hit>();
		eric.AddComponent<Animation>().CrossFade("Allosaurus_Run");
		boat.AddComponent<AudioSource>();
		start = boat.AddComponent<start>();
		var gestures = boat.AddComponent<gesturedetection2>();
		// Both scripts move the same eric transform.
		start.eric = gestures.eric = eric.transform;
		start.eric1 = eric1.transform;
		start.cam = new GameObject("cam").transform;
		gestures.bigc = new GameObject("bigc").transform;
		gestures.j = new AudioClip { name = "j" };
		gestures.s = new AudioClip { name = "s" };
		start.board = Show("board");
		start.scoreb = Show("scoreb");
		start.share = Show("share");
		start.home = Show("home");
		start.tap = Show("tap");
		start.pause = Show("pause");
		start.play = Show("play");
		start.nhs = Show("nhs");
		start.tapper = Show("tapper");
		start.scorev = Show("scorev").AddComponent<Text>();
		start.scorem = Show("scorem").AddComponent<Text>();
		start.highscore1 = Show("highscore1").AddComponent<Text>();
		start.highscore2 = Show("highscore2").AddComponent<Text>();
		start.highscore3 = Show("highscore3").AddComponent<Text>();
		// One frame runs every behaviour's Main and Start, so the first Screen already shows the
		// home state.
		Run(1);
	}

	GameObject Show(string name)
	{
		var shown = new GameObject(name);
		screen.Add(shown);
		return shown;
	}

	public void Run(float frames)
	{
		// A fractional count rounds up: 2.5 runs frames 0, 1 and 2.
		for (var frame = 0; frame < frames; frame++) Engine.Frame(Step);
	}

	// A touch that begins, then moves by (dx, dy) pixels on the next frame.
	public void Swipe(float dx, float dy)
	{
		Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = new Vector2(500, 500) } };
		// The began and moved touches are seen in separate frames, each by one Update.
		Run(1);
		Input.touches = new[] { new Touch { phase = TouchPhase.Moved, position = new Vector2(500 + dx, 500 + dy) } };
		Run(1);
		// Cleared so later frames do not see the moved touch again.
		Input.touches = new Touch[0];
	}

	public string Command(string line)
	{
		// An empty line gives no first word and falls to the help text.
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words.FirstOrDefault())
		{
			case "beginner": start.tapbeginer(); break;
			case "expert": start.tapexpert(); break;
			case "master": start.tapmaster(); break;
			case "home": start.homef(); break;
			case "pause": start.pausef(); break;
			case "play": start.playf(); break;
			case "rate": start.rate(); break;
			case "up": Swipe(0, 200); break;
			case "down": Swipe(0, -200); break;
			case "left": Swipe(-200, 0); break;
			case "right": Swipe(200, 0); break;
			// Reaches hit.OnCollisionEnter, whose parameter type matches the Collision passed.
			case "crash": eric.SendMessage("OnCollisionEnter", new Collision()); break;
			// A wait without one readable number also falls to the help text.
			case "wait" when words.Length == 2 && float.TryParse(words[1], out var seconds): Run(seconds / Step); break;
			default: return "commands: beginner, expert, master, home, pause, play, rate, up, down, left, right, crash, wait SECONDS";
		}
		// Ten more frames, 0.2 s, let the command's effects show before the screen is read.
		Run(10);
		return Screen();
	}

	public string Screen()
	{
		// The first of these clips that is playing, or null, which prints as empty.
		var clip = new[] { "Allosaurus_Run", "Allosaurus_Jump", "Allosaurus_Hit02" }.FirstOrDefault(eric.GetComponent<Animation>().IsPlaying);
		// A Text is shown as name="text", anything else by its name alone.
		var shown = screen.Where(o => o.active).Select(o => o.GetComponent<Text>() is Text t ? o.name + "=\"" + t.text + "\"" : o.name);
		var position = boat.transform.position;
		// Up to two decimals: 3.5 prints as 3.5 and 0 as 0.
		return string.Join(" ", shown) + $" | x={position.x:0.##} z={position.z:0.##} speed={start.speed} clip={clip}";
	}

	public static void Main()
	{
		var scene = new Scene();
		Console.WriteLine(scene.Screen());
		for (string line; (line = Console.ReadLine()) != null;) Console.WriteLine(scene.Command(line));
	}
}
