// The start: does the engine's part. It builds the scenes Menu, Tutorial and Game in code, in place
// of Unity's scene files, starts Menu and runs one frame per line of standard input. A line holds
// Axis=value words, held for that frame; a leading number N runs the frame N times.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program {
	public static void Main() {
		Register();
		Application.Load("Menu");
		string line;
		// Runs until a frame calls Application.Quit or standard input ends, then prints the final
		// scene.
		while (!Application.quit && (line = Console.ReadLine()) != null)
			Frame(line);
		// Prints one line per active object, for example "HumanPlayer (1.4, 0.0, 2.0)", with the
		// GUIText's text appended where the object has one.
		foreach (GameObject g in GameObject.scene.Where(g => g.activeInHierarchy)) {
			GUIText text = g.GetComponent<GUIText>();
			Console.WriteLine(g.name + " " + g.transform.position + (text == null ? "" : " " + text.text));
		}
	}

	public static void Register() {
		Application.levels["Menu"] = Menu;
		// The Tutorial scene is a single object whose ExitTutorial is given "Game" as the scene to
		// load next.
		Application.levels["Tutorial"] = () => new GameObject("Tutorial").AddComponent<ExitTutorial>().nameScene = "Game";
		Application.levels["Game"] = Game;
	}

	public static void Frame(string line) {
		// "20 Fire1P1=1" gives times 20 and the axes {Fire1P1: 1}, and an empty line runs one
		// frame with no axes. A word without '=' or an axis named twice makes this line throw.
		List<string> words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).ToList();
		int times;
		if (words.Count > 0 && int.TryParse(words[0], out times)) words.RemoveAt(0);
		else times = 1;
		Dictionary<string, float> axes = words.Select(w => w.Split('=')).ToDictionary(a => a[0], a => float.Parse(a[1], CultureInfo.InvariantCulture));
		// The same dictionary is passed to every repeated frame, so Input.last and Input.axes are
		// equal after the first one, and a held button counts as pressed only once.
		for (int i = 0; i < times && !Application.quit; i++)
			Application.Step(axes);
	}

	static void Menu() {
		GameObject menu = new GameObject("Menu");
		menu.AddComponent<AudioSource>();
		ControllerMenu controller = menu.AddComponent<ControllerMenu>();
		controller.timePulsacion = 0.2f;
		controller.parpadear = true;
		controller.timeParpadeo = 0.5f;
		GameObject play = new GameObject("Jugar");
		play.AddComponent<CargarEscena>().nameScene = "Tutorial";
		GameObject exit = new GameObject("Salir");
		exit.AddComponent<Exit>();
		// The adornos are listed two per item, in the same order as items.
		controller.items = new[] { play, exit };
		controller.adornos = new[] { "JugarIzq", "JugarDer", "SalirIzq", "SalirDer" }.Select(n => new GameObject(n)).ToArray();
	}

	/// <summary>
	/// The box is centred on position unless center is changed later, and size gives its full
	/// extents.
	/// </summary>
	static GameObject Box(string name, Vector3 position, Vector3 size, bool isTrigger) {
		GameObject g = new GameObject(name);
		g.transform.position = position;
		Collider c = g.AddComponent<Collider>();
		c.size = size;
		c.isTrigger = isTrigger;
		return g;
	}

	/// <summary>
	/// Deactivating the object turns it into a template: Find and physics skip it, and the stub's
	/// Instantiate makes active copies of it.
	/// </summary>
	static GameObject Prefab(GameObject g) {
		g.SetActive(false);
		return g;
	}

	// Lanes 0, 1 and 2 lie at z 0, 2 and 4; the track's top is at y 0.
	static void Game() {
		GameObject light = new GameObject("Light");
		GameObject manager = new GameObject("GameManager") { tag = "GameManager" };
		manager.AddComponent<Noche>().luz = light;
		GameManager game = manager.AddComponent<GameManager>();

		GameObject runner = Box("HumanPlayer", Vector3.zero, Vector3.one, false);
		runner.tag = "P1";
		// Raising the centre by 0.5 makes the runner's box span y 0 to 1, so its bottom sits on
		// the track top at y 0.
		runner.GetComponent<Collider>().center = new Vector3(0, 0.5f, 0);
		runner.AddComponent<Rigidbody>().mass = 20;
		runner.AddComponent<AudioSource>();
		runner.AddComponent<SpeedController>();
		Player human = runner.AddComponent<Player>();
		HumanPlayer humanPlayer = runner.AddComponent<HumanPlayer>();
		// With GameManager's defaults (first lane at z 0, width 2, start lane 1), ColocarJugador
		// puts the runner at z 2 when it starts.
		humanPlayer._gameManager = manager;
		humanPlayer.Soul = new GameObject("Soul");
		humanPlayer.Soul.transform.parent = runner.transform;
		humanPlayer.Soul.AddComponent<CharacterController>();
		humanPlayer.Soul.AddComponent<Animator>();
		game._humanPlayer = runner;

		GameObject godObject = new GameObject("God") { tag = "P2" };
		// The god stands at x 32, above lane 1 (z 2). If setHueco is given this transform, it
		// removes tile round(32 / 4) = 8.
		godObject.transform.position = new Vector3(32, 5, 2);
		Player god = godObject.AddComponent<Player>();
		god.isGod = true;
		// Each of the four powers starts with one use.
		god.StormStartLimit = god.MeteorStartLimit = god.NightStartLimit = god.HoleStartLimit = 1;
		godObject.AddComponent<GodPlayer>();

		// The eight counters, each on the Player field of its own name.
		foreach (string counter in new[] { "Ray", "Meteor", "Moon", "Hole" }.SelectMany(p => new[] { p + "HumanCounter", p + "GodCounter" }))
			typeof(Player).GetField(counter).SetValue(counter.Contains("God") ? god : human, new GameObject(counter).AddComponent<GUIText>());

		GameObject world = new GameObject("GeneradorMundo") { tag = "GeneradorMundo" };
		world.transform.position = new Vector3(0, -0.5f, 2);
		// The generator stands at (0, -0.5, 2), so each 4x1x6 tile spans y -1 to 0 and z -1 to 5,
		// covering lanes z 0, 2 and 4. The 25 tiles reach from x -2 to x 98.
		world.AddComponent<GeneradorTile>().tilePrefab = Prefab(Box("Tile", Vector3.zero, new Vector3(4, 1, 6), false));

		GameObject meteor = Box("Meteor", Vector3.zero, Vector3.one, false);
		meteor.AddComponent<Rigidbody>();
		MeteorController meteorController = meteor.AddComponent<MeteorController>();
		meteorController.Estela = new GameObject("Estela");
		meteorController.Estela.transform.parent = meteor.transform;
		meteorController.ExplosionPrefab = Prefab(new GameObject("Explosion"));
		meteorController.MiniPrefab = Prefab(new GameObject("Fragmento"));
		world.AddComponent<GeneracionMeteorito>().meteoritoPrefab = Prefab(meteor);

		GameObject ray = Box("Rayo", Vector3.zero, Vector3.one, true);
		ray.AddComponent<Rigidbody>().useGravity = false;
		ray.AddComponent<KillTrigger>();
		RayLauncher launcher = new GameObject("RayLauncher").AddComponent<RayLauncher>();
		launcher.RayPrefab = Prefab(ray);
		launcher.speed = 50;
		// The storm template is the launcher object itself. Its RayPrefab is a separate inactive
		// template, fired at speed 50.
		world.AddComponent<GeneradorTormenta>().tormentaPrefab = Prefab(launcher.gameObject);

		// The box lies at y -10 and is 2000 wide, so it catches anything that falls through a hole
		// or off the track.
		Box("KillZone", new Vector3(0, -10, 0), new Vector3(2000, 2, 2000), true).AddComponent<KillTrigger>();
		// The power item lies in the runner's start lane (z 2) at x 10. The obstacle beside it is
		// in lane 2 (z 4).
		GameObject item = Box("PowerItem", new Vector3(10, 0.5f, 2), Vector3.one, true);
		item.tag = "PowerMeteor";
		item.AddComponent<PickUp>();
		// The stub's NameToLayer gives "Obstacle" a new layer index the first time the name is
		// asked for.
		Box("Obstacle", new Vector3(10, 0.5f, 4), Vector3.one, false).layer = LayerMask.NameToLayer("Obstacle");
	}
}
