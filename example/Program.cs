// The start: does the host's part, as the Unity player would with the editor's two scenes.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Runs the two scenes as a console loop: Main sets up level 0, then turns each input line into an
/// action plus fixed 0.02 s frames and prints a one-line status after each. Open stores each scene
/// as a builder that creates named objects with their scripts. Wire then fills their public fields
/// by name, creating objects that are missing. Do and Status share state only through Host,
/// PlayerPrefs and the scripts' static fields.
/// </summary>
public static class Program {
	public static void Main() {
		var quit = false;
		// The loop stops once the app quits or input ends.
		Application.quitting += () => quit = true;
		Open();
		Console.WriteLine(Status());
		string line;
		while (!quit && (line = Console.ReadLine()) != null) Console.WriteLine(Do(line));
	}

	// Registers the two scenes by build index, loads level 0 and plays its first frame.
	public static void Open() {
		// Keeps the dot as decimal mark, both in the printed status and in the number that wait
		// parses.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Host.scenes[0] = () => {
			Make("mainMenu", typeof(MainMenuGamePlay), typeof(NewAds));
			Wire("loadingPanel");
		};
		Host.scenes[1] = () => {
			Make("gamePlay", typeof(PlayAreaAds), typeof(GamePlayController), typeof(AudioSource));
			Make("player", typeof(PlayerMovement), typeof(AudioSource), typeof(PlayerHealth));
			Make("AdsManager", typeof(OurAdController));
			Make("weaponManager", typeof(WeaponManager)).tag = "WeaponManager";
			var enemy = Make("enemy", typeof(EnemyMovement), typeof(enemyHealth));
			enemy.tag = "Enemy";
			enemy.transform.position = new Vector3(0, 0, 50);
			Wire("levelUpPanel", "gameFinishedPanel", "scope");
			// Set after Wire, so the slider starts full.
			Find("slider").GetComponent<UISlider>().sliderValue = 1;
		};
		Application.LoadLevel(0);
		Host.Frame(0.02f);
	}

	// Acts on one typed line, plays its frames of 0.02 s and tells what the screen shows.
	public static string Do(string line) {
		var words = line.Split(' ');
		var frames = 1;
		switch (words[0]) {
			// A name with no matching object sends nothing, but the frame still runs.
			case "tap": Host.objects.FirstOrDefault(o => o.name == words[1])?.SendMessage("OnClick"); break;
			case "key": Host.key = Enum.Parse<KeyCode>(words[1]); break;
			// Rounds seconds to whole frames with at least one, e.g. "wait 0.5" gives 0.5 / 0.02 =
			// 25 frames and "wait 0" gives 1.
			case "wait": frames = Math.Max(1, (int)Math.Round(double.Parse(words[1]) / 0.02)); break;
			case "pref": PlayerPrefs.SetInt(words[1], int.Parse(words[2])); break;
		}
		for (var i = 0; i < frames; i++) Host.Frame(0.02f);
		return Status();
	}

	static GameObject Make(string name, params Type[] components) {
		var o = new GameObject(name);
		foreach (var type in components) o.AddComponent(type);
		return o;
	}

	static GameObject Point(int i) {
		var point = new GameObject("point" + i);
		// Spaces points 10 units apart along z: point0 at 10, point15 at 160.
		point.transform.position = new Vector3(0, 0, 10 * (i + 1));
		return point;
	}

	/// <summary>
	/// An unknown name yields a fresh object, so each field Wire visits gets a non-null value.
	/// </summary>
	static GameObject Find(string name) => Host.objects.FirstOrDefault(o => o.name == name) ?? new GameObject(name);

	// Fills each script's public fields with the objects named like them, as the Inspector holds
	// them, then hides the panels that no script hides at start.
	static void Wire(params string[] hidden) {
		foreach (var script in Host.objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList())
			foreach (var field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
				if (field.FieldType == typeof(GameObject)) field.SetValue(script, Find(field.Name));
				else if (field.FieldType.IsSubclassOf(typeof(Component))) field.SetValue(script, Find(field.Name).AddComponent(field.FieldType));
				else if (field.FieldType == typeof(GameObject[])) field.SetValue(script, Enumerable.Range(0, 16).Select(Point).ToArray());
			}
		foreach (var name in hidden) Find(name).SetActive(false);
	}

	static string Status() {
		// A panel is listed only while it is active.
		var panels = Host.objects.Where(o => o.activeSelf && (o.name.EndsWith("Panel") || o.name == "scope")).Select(o => o.name);
		var sliders = Host.objects.Select(o => o.GetComponent<UISlider>()).Where(s => s != null).Select(s => s.sliderValue.ToString("0.00"));
		var sounds = Host.objects.Where(o => o.GetComponent<AudioSource>()?.isPlaying == true).Select(o => o.name);
		var status = $"level {Application.loadedLevel} | timeScale {Time.timeScale} | {string.Join(" ", panels)} | slider {string.Join(" ", sliders)} | sound {string.Join(" ", sounds)} | banner {(AdsManager.bannerShown ? "on" : "off")}";
		// Player details are added only in level 1, where PlayerMovement.plyr is set.
		if (Application.loadedLevel == 1) status += $" | player {PlayerMovement.plyr.transform.position} point {PlayerMovement.index} health {PlayerHealth.health}";
		return status;
	}
}
