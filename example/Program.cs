// Plays the Unity host's part: builds the scenes Start, Main and Ending that the engine would load,
// runs typed commands and draws the scene as text.
using UnityEngine;
using UnityEngine.UI;
using static System.Console;

public static class Program {
	/// <summary>
	/// Each input line is one command, and each command advances at least one frame; the loop ends
	/// at end of input or once Run reports that play has ended.
	/// </summary>
	public static void Main() {
		Setup();
		string line;
		while ((line = ReadLine()) != null && Run(line)) { }
	}

	/// <summary>
	/// Builds the prefabs before the level builders that capture them. LoadLevel only marks a level
	/// as pending, so the Frame call at the end is what actually builds the Start scene before the
	/// first command.
	/// </summary>
	public static void Setup() {
		var otaku = Prefab("Otaku");
		otaku.AddComponent<Oteck>();
		otaku.AddComponent<Animator>();
		var couple = Prefab("Couple");
		couple.AddComponent<Couple>();
		var present = Prefab("Present");
		present.tag = "Present";
		present.GetComponent<Collider2D>().isTrigger = true;
		// Application state is static and survives repeated Setup calls. Resetting quit here and
		// assigning levels by indexer (which overwrites, unlike Add) lets Setup run again after an
		// earlier game has quit.
		Application.quit = false;
		Application.levels["Start"] = () => new GameObject("StartController").AddComponent<StartController>();
		Application.levels["Ending"] = () => new GameObject("EndinController").AddComponent<EndinController>();
		Application.levels["Main"] = () => {
			var ground = new GameObject("Ground");
			// The ground is centred at y -3.5 with height 1, so its top is at -3. A walker resting
			// on it is placed at -3.5 + (1 + 1) / 2 = -2.5, the height at which prefabs and test
			// clones start.
			ground.AddComponent<Collider2D>().size = new Vector2(18, 1);
			ground.transform.position = new Vector3(0, -3.5f, 0);
			var game = new GameObject("GameController").AddComponent<GameControll>();
			game.ScoreLabel = new GameObject("ScoreLabel").AddComponent<Text>();
			game.ScoreLabel.text = "Score : 0";
			game.OtakuPrefab = otaku;
			game.CouplePrefab = couple;
			game.PresentPrefab = present;
			game.Bomb1 = Bomb("Bomb1");
			game.Bomb2 = Bomb("Bomb2");
			game.Bomb3 = Bomb("Bomb3");
			game.invisible = new Sprite { name = "invisible" };
			game.Bomber = new Sprite { name = "Bomber" };
		};
		Application.LoadLevel("Start");
		Application.Frame();
	}

	// An asset, outside the scene, where walkers spawn.
	static GameObject Prefab(string name) {
		var o = new GameObject(name);
		o.AddComponent<Rigidbody2D>();
		o.AddComponent<Collider2D>();
		o.transform.position = new Vector3(9, -2.5f, 0);
		// Removing the prefab from the scene keeps it from being updated, collided or printed,
		// while its components stay available for Instantiate to copy.
		Object.Destroy(o);
		return o;
	}

	static GameObject Bomb(string name) {
		var o = new GameObject(name);
		o.AddComponent<SpriteRenderer>();
		o.AddComponent<Bomb>();
		return o;
	}

	// False once play has ended.
	public static bool Run(string line) {
		var words = line.Split(' ');
		// "wait N" runs N frames, and any other command runs one; int.Parse throws if the count is
		// missing or not a number.
		int frames = words[0] == "wait" ? int.Parse(words[1]) : 1;
		if (words[0] == "click") {
			// Only x is set. Input.click is cleared at the end of the next frame, so only that
			// frame's scripts see the click.
			Input.mousePosition = new Vector3(float.Parse(words[1]), 0, 0);
			Input.click = true;
		}
		if (words[0] == "press")
			foreach (var o in Application.scene.ToArray()) o.SendMessage("On" + words[1] + "Clicked");
		for (int i = 0; i < frames && !Application.quit; i++) Application.Frame();
		WriteLine(Application.loadedLevelName);
		foreach (var o in Application.scene) {
			var p = o.transform.position;
			// Prints one line per object: its name, its position to at most one decimal place,
			// then any text, sprite name and animator trigger it has. Parts that are absent print
			// as nothing.
			WriteLine($"  {o.name} ({p.x:0.#}, {p.y:0.#}) {o.GetComponent<Text>()?.text}{o.GetComponent<SpriteRenderer>()?.sprite?.name}{o.GetComponent<Animator>()?.trigger}");
		}
		return !Application.quit;
	}
}
