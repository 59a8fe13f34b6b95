// The player: a short program that does the engine's part for src/ and no more. It builds each
// scene's objects in code (sounds and sprites are blank placeholders with a name), runs the frames
// and reads from standard input the taps, waits and contacts that the engine would report.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Update runs here before FixedUpdate, once each per frame. Unity runs the fixed step first, and
/// it may run it several times in one frame or not at all.
/// </summary>
public static class Program
{
	public static object level;
	static readonly HashSet<GameObject> started = new HashSet<GameObject>();

	static void Main()
	{
		Load(0);
		Print();
		for (string line; (line = Console.ReadLine()) != null && line != "quit";)
		{
			try { Run(line); }
			catch (Exception e) { Console.WriteLine(e.Message); }
		}
	}

	/// <summary>One typed line: tap X Y, wait SECONDS, touch ID ID or part ID ID; then the scene is printed.</summary>
	public static void Run(string line)
	{
		string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float Number(int i) => float.Parse(word[i], CultureInfo.InvariantCulture);
		GameObject Find(int i) => GameObject.scene.First(go => go.GetInstanceID() == int.Parse(word[i]));
		switch (word[0])
		{
			case "tap": Tap(Number(1), Number(2)); break;
			case "wait": Wait(Number(1)); break;
			case "touch": case "part": Contact(Find(1), Find(2), word[0] == "touch"); break;
		}
		Print();
	}

	public static void Tap(float x, float y)
	{
		Input.mousePosition = new Vector3(x, y, 0);
		Input.tapped = true;
		Frame();
		Input.tapped = false;
	}

	public static void Wait(float seconds)
	{
		for (int i = (int)Math.Round(seconds / Time.deltaTime); i > 0; i--) Frame();
	}

	/// <summary>The contact that physics would report between two objects with enabled colliders.</summary>
	public static void Contact(GameObject a, GameObject b, bool enter)
	{
		Collider2D first = a.GetComponent<Collider2D>(), second = b.GetComponent<Collider2D>();
		if (first is { enabled: true } && second is { enabled: true })
		{
			bool trigger = first.isTrigger || second.isTrigger;
			string message = (trigger ? "OnTrigger" : "OnCollision") + (enter ? "Enter2D" : "Exit2D");
			a.SendMessage(message, trigger ? (object)second : new Collision2D { gameObject = b });
			b.SendMessage(message, trigger ? (object)first : new Collision2D { gameObject = a });
		}
		Settle();
	}

	static void Frame()
	{
		Send(GameObject.scene.ToArray(), "Update");
		Send(GameObject.scene.ToArray(), "FixedUpdate");
		Settle();
	}

	/// <summary>Loads the scene asked for, else wakes and starts the objects new to the scene.</summary>
	static void Settle()
	{
		if (Application.levelAsked != null)
		{
			Load(Application.levelAsked);
			return;
		}
		// Objects made during a frame get both Awake and Start only here, after that frame's
		// updates. Unity calls Awake as soon as an active object is instantiated.
		var fresh = GameObject.scene.Where(started.Add).ToArray();
		Send(fresh, "Awake");
		Send(fresh, "Start");
	}

	static void Send(GameObject[] objects, string message)
	{
		foreach (var go in objects) go.SendMessage(message, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>Builds scene 0 (start), 1 (game) or "GameOver" in place of the old one.</summary>
	public static void Load(object asked)
	{
		level = asked;
		Application.levelAsked = null;
		GameObject.scene.Clear();
		started.Clear();
		New("Main Camera", 0, 0).AddComponent<Camera>();
		switch (asked)
		{
			case 0:
				Button("Start", 0);
				break;
			case 1:
				var mouse = New("MouseManager", 0, 0);
				mouse.AddComponent<AudioSource>();
				mouse.AddComponent<MouseManager>().pop = new AudioClip { name = "pop" };
				var timer = Label("Timer", -7, 4.5f);
				timer.AddComponent<AudioSource>();
				timer.AddComponent<Timer>().gameover = new AudioClip { name = "gameover" };
				Label("Score", 7, 4.5f).AddComponent<ScoreManager>();
				var death = Trigger("DeathTrigger", -4.5f);
				death.AddComponent<AudioSource>();
				death.AddComponent<DeathTrigger>().gameover = new AudioClip { name = "gameover" };
				Trigger("GameOverTrigger", -6).AddComponent<GameOverTrigger>();
				var button = New("Pause", 8, 4);
				button.tag = "pause";
				var sprite = button.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "pause" };
				button.AddComponent<BoxCollider2D>();
				button.AddComponent<pause>().pauseImage = sprite;
				button.GetComponent<pause>().playImage = new Sprite { name = "play" };
				var blocks = new[] { "red", "green", "blue" }.Select(colour =>
				{
					var block = New("Block", 0, 0, false);
					block.tag = colour;
					block.AddComponent<Rigidbody2D>().gravityScale = 0;
					block.AddComponent<BoxCollider2D>().enabled = false;
					block.AddComponent<OnCollision>();
					return block;
				}).ToArray();
				var balloon = New("Balloon", 0, 0, false);
				balloon.AddComponent<Rigidbody2D>();
				balloon.AddComponent<BoxCollider2D>();
				balloon.AddComponent<Balloon>();
				foreach (bool right in new[] { true, false })
				{
					var launcher = New("BlockLauncher", right ? -9 : 9, 0).AddComponent<BlockLauncher>();
					launcher.right = right;
					launcher.vel = new Vector3(right ? 1 : -1, 0.3f, 0);
					launcher.globo = balloon;
					launcher.blockPrefabs = blocks;
				}
				var cloud = New("Cloud", 0, 3.5f);
				cloud.AddComponent<Rigidbody2D>();
				cloud.AddComponent<InitialVelocity>().initVel = new Vector3(0.5f, 0, 0);
				break;
			case "GameOver":
				Label("Score", 0, 1).AddComponent<EndScore>();
				Label("Best", 0, 0).AddComponent<HighScore>();
				Button("Replay", -2);
				break;
		}
		Settle();
	}

	static GameObject New(string name, float x, float y, bool inScene = true)
	{
		var go = new GameObject(name, inScene);
		go.transform.position = new Vector3(x, y, 0);
		return go;
	}

	static GameObject Label(string name, float x, float y)
	{
		var go = New(name, x, y);
		go.AddComponent<Text>();
		return go;
	}

	static GameObject Trigger(string name, float y)
	{
		var go = New(name, 0, y);
		var box = go.AddComponent<BoxCollider2D>();
		box.isTrigger = true;
		box.size = new Vector2(20, 1);
		return go;
	}

	static void Button(string name, float y)
	{
		var go = New(name, 0, y);
		go.AddComponent<BoxCollider2D>().size = new Vector2(4, 1);
		go.AddComponent<AudioSource>();
		go.AddComponent<StartGame>().soundStart = new AudioClip { name = "start" };
	}

	static void Print()
	{
		Console.WriteLine("scene " + level);
		foreach (var go in GameObject.scene)
			Console.WriteLine($"{go.GetInstanceID()} {go.name} [{go.tag}] at {(Vector2)go.transform.position}"
				+ (go.GetComponent<Rigidbody2D>() is { } body ? " velocity " + body.velocity : "")
				+ (go.GetComponent<Text>() is { } text ? $" text \"{text.text}\"" : "")
				+ (go.GetComponent<SpriteRenderer>() is { } renderer ? " sprite " + renderer.sprite.name : ""));
	}
}
