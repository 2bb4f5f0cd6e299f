// Plays the Unity player's part: builds each level of ../shared/GAME.md from the scripts in src/,
// starts in "menu" and runs frames on the commands typed on standard input.
using System;
using System.Globalization;
using UnityEngine;

public class Program
{
	/// <summary>
	/// Builds the level table, shows the menu, then runs one command per input line until the input
	/// ends or a script quits.
	/// </summary>
	public static void Main(string[] args)
	{
		// Makes float.TryParse in Command and the numbers printed by Show use a dot, whatever the
		// machine's locale.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// Engine.Frame calls the builder for Engine.next after it clears the objects, routines and
		// touches; LoadLevel finds these names whatever their case.
		Engine.levels["menu"] = Menu;
		Engine.levels["options"] = Options;
		Engine.levels["gameScene"] = GameScene;
		Engine.levels["gameover"] = GameOver;
		Engine.levels["rate"] = Rate;
		// Main can run several times in one process, so the quit flag and the time scale are reset
		// here.
		Engine.quit = false;
		Time.timeScale = 1f;
		Application.LoadLevel("menu");
		// LoadLevel only sets Engine.next, so this frame builds the menu before the first command
		// looks for its buttons.
		Frames(1, null, null);
		for (string line; !Engine.quit && (line = Console.ReadLine()) != null;)
		{
			Command(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
		}
		PlayerPrefs.Save();
	}

	private static void Command(string[] words)
	{
		// An empty line has no words, so "" falls through to the usage line.
		string verb = words.Length > 0 ? words[0] : "";
		float x;
		float seconds;
		KeyCode key;
		if (verb == "tap" && words.Length == 2)
		{
			GameObject thing = Engine.objects.Find(found => found.name == words[1]);
			if (thing == null)
			{
				Console.WriteLine("no " + words[1] + " here");
				return;
			}
			// The touch begins on this frame, so GetMouseButtonDown sees it, and Raycast picks the
			// smallest-z box holding that x and y; the next frame releases the touch.
			Frames(1, thing.transform.position, null);
			Frames(1, null, null);
		}
		else if (verb == "drag" && words.Length == 3 && float.TryParse(words[1], out x) && float.TryParse(words[2], out seconds))
		{
			// Holds the touch on the player's row; "drag 4.5 1" gives 50 frames, and the press
			// begins only on the first of them.
			Frames((int)Math.Round(seconds / 0.02f), new Vector3(x, -2f, 0f), null);
		}
		else if (verb == "key" && words.Length == 2 && Enum.TryParse(words[1], out key))
		{
			Frames(1, null, key);
			Frames(1, null, null);
		}
		else if (verb == "wait" && words.Length == 2 && float.TryParse(words[1], out seconds))
		{
			// "wait 4" runs 200 frames; scaled time grows by 0.02 times timeScale per frame.
			Frames((int)Math.Round(seconds / 0.02f), null, null);
		}
		else if (verb == "show" && words.Length == 1)
		{
			Show();
		}
		else
		{
			Console.WriteLine("commands: tap NAME, drag X SECONDS, key Escape, wait SECONDS, show");
		}
	}

	private static void Frames(int count, Vector3? touch, KeyCode? key)
	{
		// Stops early once a script calls Application.Quit.
		for (int frame = 0; frame < count && !Engine.quit; frame++)
		{
			Input.touch = touch;
			Input.began = frame == 0;
			Input.key = frame == 0 ? key : null;
			Engine.Frame();
		}
	}

	private static void Show()
	{
		Console.WriteLine("level " + Engine.level + " speed " + Time.timeScale);
		foreach (GameObject thing in Engine.objects)
		{
			string line = thing.name + " " + thing.transform.position.x + " " + thing.transform.position.y;
			TextMesh mesh = thing.GetComponent<TextMesh>();
			AudioSource audio = thing.GetComponent<AudioSource>();
			if (mesh != null)
			{
				line += " \"" + mesh.text + "\"";
			}
			if (thing.renderer != null && thing.renderer.material.color != null)
			{
				line += " " + thing.renderer.material.color;
			}
			if (audio != null && audio.isPlaying)
			{
				line += " pitch " + audio.pitch;
			}
			Console.WriteLine(line);
		}
	}

	/// <summary>
	/// Adding the object to Engine.objects makes it reachable by taps, collisions and SendAll.
	/// </summary>
	private static GameObject Place(string name, float x, float y, float z = 0f)
	{
		GameObject thing = new GameObject(name);
		thing.transform.position = new Vector3(x, y, z);
		Engine.objects.Add(thing);
		return thing;
	}

	private static GameObject Box(GameObject thing, float width, float height)
	{
		// Size is the full width and height, centred on the position, with depth 1.
		thing.AddComponent<BoxCollider>().size = new Vector3(width, height, 1f);
		return thing;
	}

	// A column of 2 x 1 buttons.
	private static void Buttons(params string[] names)
	{
		for (int i = 0; i < names.Length; i++)
		{
			// Rows at y 4, 2.5, 1, -0.5 and so on; 1.5 apart with height 1, so no two buttons
			// share a tap point.
			Box(Place(names[i], 0f, 4f - 1.5f * i), 2f, 1f);
		}
	}

	private static void Menu()
	{
		GameObject main = Place("menu", 0f, 0f);
		main.AddComponent<AudioSource>();
		main.AddComponent<menu>();
		Buttons("play", "Options", "Exit", "facebook", "google", "twitter");
	}

	private static void Options()
	{
		GameObject music = Box(Place("music", 3f, 0f), 2f, 1f);
		music.AddComponent<Renderer>();
		Place("options", 0f, 0f).AddComponent<options>().soundS = music;
		Buttons("back", "facebook", "google", "twitter");
	}

	private static void GameScene()
	{
		GameObject main = Place("gameScene", 0f, 0f);
		main.AddComponent<AudioSource>();
		main.AddComponent<startstats>().score = Place("score", 0f, 8f).AddComponent<TextMesh>();
		// Kept out of Engine.objects, as the cars and the explosion are, so only copies made by
		// Object.Instantiate join the level.
		GameObject line = new GameObject("line");
		line.AddComponent<pushlines>();
		main.AddComponent<crte>().line = line;
		randomcreate traffic = main.AddComponent<randomcreate>();
		for (int i = 1; i <= 9; i++)
		{
			GameObject car = Box(new GameObject("car" + i), 1f, 2f);
			car.AddComponent<pushcars>();
			// Reflection sets the randomcreate field named car1 to car9 to the matching car.
			typeof(randomcreate).GetField(car.name).SetValue(traffic, car);
		}
		Place("tree", -6f, 0f, 1f).AddComponent<treemove>();
		Place("tree", 6f, 60f, 1f).AddComponent<treemove>();
		GameObject player = Box(Place("player", 0f, -2f), 1f, 2f);
		player.AddComponent<AudioSource>();
		player.AddComponent<Renderer>();
		player.AddComponent<moving>().particle = new GameObject("explosion");
		// At z 5 the road loses taps to the player at z 0, and Overlap never joins them: |0 - 5| *
		// 2 = 10 is not below 1 + 1.
		Box(Place("road", 0f, 0f, 5f), 10f, 100f);
	}

	private static void GameOver()
	{
		GameObject main = Place("gameover", 0f, 0f);
		main.AddComponent<AudioSource>();
		gameover screen = main.AddComponent<gameover>();
		screen.Score = Place("Score", -3f, 6f).AddComponent<TextMesh>();
		screen.HighScore = Place("HighScore", 3f, 6f).AddComponent<TextMesh>();
		Buttons("playagain", "menu", "facebook", "google", "twitter");
	}

	private static void Rate()
	{
		Place("rating", 0f, 0f).AddComponent<rate>();
		Buttons("rate", "menu");
	}
}
