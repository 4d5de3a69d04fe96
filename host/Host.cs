// The start: does the engine's part for the scripts in src/. It builds the menu scene as the editor
// would, then the game scene when the menu asks for it, runs a frame after each typed line and
// prints one line of what the screen shows. A line is a button's object name (a click),
// "leaderboard", "achievements", "touch x0 y0 x1 y1" (two fingers down), "touch" (lifted) or empty.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host {
	/// <summary>
	/// Prints the first frame before any input; isPlaying is checked before each read, so the loop
	/// ends at end of input or once Application.Quit clears it.
	/// </summary>
	public static void Main() {
		BuildMenu();
		Console.WriteLine(Step(""));
		for (string line; Application.isPlaying && (line = Console.ReadLine()) != null;) Console.WriteLine(Step(line));
	}

	// Blank placeholders for the art and music.
	static Sprite Art(string name) => new Sprite { name = name };
	static AudioClip Clip(string name) => new AudioClip { name = name };
	/// <summary>
	/// The GameObject constructor appends the object to SceneManager.objects, so creation order is
	/// both Frame order and printed order.
	/// </summary>
	static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();
	/// <summary>
	/// Returns the first T in scene order, or null; the game scene has no menuButtons, so clicks
	/// there do nothing.
	/// </summary>
	static T Find<T>() => SceneManager.objects.Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);

	public static void BuildMenu() {
		// Clearing drops the previous scene; each new behaviour has started false, so its Start
		// runs in the next Frame.
		SceneManager.objects.Clear();
		var background = Add<Image>("Background").gameObject.AddComponent<randomBackground>();
		background.fon1 = Art("fon1"); background.fon2 = Art("fon2"); background.fon3 = Art("fon3");
		background.fon4 = Art("fon4"); background.fon5 = Art("fon5"); background.fon6 = Art("fon6");
		Add<soundsMenu>("Menu music").Music1 = Clip("menu");
		Add<rotateNeitron>("Neitron").speed = 2;
		var ring = Add<CircleBar>("Level");
		ring.img = ring.gameObject.AddComponent<Image>();
		ring.progress = Add<Text>("Progress").gameObject;
		Add<GPService>("Play Games");

		var menu = Add<menuButtons>("Menu");
		menu.VolOn = Art("VolOn"); menu.VolOff = Art("VolOff"); menu.Load = Art("Load");
		menu.Volume = Add<Image>("Button_prop").gameObject;
		menu.planetsNom = Add<Text>("Planets").gameObject;
		menu.Score_text = Add<Text>("Score").gameObject;
		menu.Main = new GameObject("Main");
		menu.Custom = new GameObject("Custom");
		menu.Information = Add<Image>("Information").gameObject;
		menu.Information.SetActive(false);
		// Each button is a bare Image object, and a typed line equal to one of these names counts
		// as a click on it.
		foreach (var name in new[] { "Button_play", "Button_like", "Button_exit", "Button_random_play",
				"Button_minus", "Button_plus", "Button_random", "Button_backTomain", "Button_Info" })
			Add<Image>(name);
	}

	public static void BuildGame() {
		SceneManager.objects.Clear();
		var music = Add<sounds>("Music");
		music.Music1 = Clip("game1"); music.Music2 = Clip("game2"); music.Music3 = Clip("game3");
		var camera = Add<zoom>("Camera");
		camera.sensitivity = 1;
		camera.transform.position = new Vector3(0, 0, -10);
		var planet = Add<scalePlus>("Planet");
		planet.scaleMax = 3;
		planet.speed = 0.5f;
	}

	public static string Step(string line) {
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Looked up on the whole line, so a click counts only when the line is none of the touch
		// or service words.
		var clicked = SceneManager.objects.Find(o => o.name == line);
		// Fewer than four numbers lifts all fingers; otherwise two touches are set, and they stay
		// down through later lines until the next touch line.
		if (words.FirstOrDefault() == "touch")
			Input.touches = words.Length < 5 ? new Touch[0] : new[] {
				new Touch { position = new Vector2(float.Parse(words[1]), float.Parse(words[2])) },
				new Touch { position = new Vector2(float.Parse(words[3]), float.Parse(words[4])) } };
		else if (line == "leaderboard") Find<GPService>()?.ShowLeaderboard();
		else if (line == "achievements") Find<GPService>()?.ShowAchives();
		else if (clicked != null) Find<menuButtons>()?.buttonName(clicked);

		// Checked after input and before Frame, so a click that loads "game 1" gets the new
		// scene's first frame in the same step; any other requested name stays pending.
		if (SceneManager.requested == "game 1") {
			SceneManager.requested = null;
			BuildGame();
		}
		SceneManager.Frame();
		return string.Join(" | ", SceneManager.objects.Where(o => o.activeSelf).Select(Show));
	}

	static string Show(GameObject o) {
		var image = o.GetComponent<Image>();
		var audio = o.GetComponent<AudioSource>();
		var t = o.transform;
		// Each entry is null when there is nothing to show. A quaternion's w is cos(θ/2), so a 2°
		// turn gives w = cos 1° and prints turned 2°.
		var shown = new[] {
			o.GetComponent<Text>()?.text,
			image?.sprite?.name,
			image != null && image.fillAmount != 1 ? "fill " + image.fillAmount : null,
			audio == null ? null : (audio.clip?.name ?? "no clip") + (audio.isPlaying ? " playing" : " paused"),
			t.position.magnitude > 0 ? "at " + t.position : null,
			t.rotation.IsIdentity ? null : $"turned {2 * Math.Acos(t.rotation.W) * 180 / Math.PI:0.#}°",
			t.localScale.x != 1 ? "scale " + t.localScale.x : null,
		}.Where(s => s != null).ToList();
		return shown.Count == 0 ? o.name : o.name + ": " + string.Join(", ", shown);
	}
}
