// The start: it plays the engine's part. It builds the three scenes that the scripts load
// (placeholder art only), starts at the menu and hands the player's lines to the scripts:
// `<method> [argument]` clicks that method, `wait <seconds>` runs game time, `key Escape` releases the key.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Every command ends with one frame of this length, and a wait runs round(seconds / 0.02)
	/// frames before it; "wait 1" is 50 + 1 = 51 frames, the count the weapon display test relies
	/// on.
	/// </summary>
	public const float FrameTime = 0.02f;

	/// <summary>
	/// Set only through Application.quitting; Main stops reading once it is true, and Start clears
	/// it.
	/// </summary>
	public static bool quit;

	// Each settings handler and the slider that calls it.
	static readonly Dictionary<string, Slider> sliders = new Dictionary<string, Slider>();

	// What a button does in the scene before it calls its handler.
	static readonly Dictionary<string, Action> wiring = new Dictionary<string, Action>();

	/// <summary>
	/// Registers each scene builder under its build index, so SceneManager.LoadScene(n) runs
	/// scenes[n] on the next frame after non-kept objects are destroyed.
	/// </summary>
	static Program()
	{
		Engine.scenes[1] = Menu;
		Engine.scenes[2] = Loading;
		Engine.scenes[3] = Gameplay;
		Application.quitting += () => quit = true;
	}

	public static void Main()
	{
		Start();
		Console.Write(Ui());
		// Stops on quit or at the end of input, where ReadLine gives null.
		for (string line; !quit && (line = Console.ReadLine()) != null;)
		{
			// Echoes the line so the output shows which command produced what follows it.
			Console.WriteLine("> " + line);
			try
			{
				Do(line);
			}
			catch (Exception e)
			{
				// Handlers are called through reflection, which wraps their exceptions in
				// TargetInvocationException, so the inner message is the useful one; parse errors
				// arrive unwrapped.
				Console.WriteLine((e.InnerException ?? e).Message);
			}
			Console.Write(Ui());
		}
	}

	/// <summary>
	/// Also used by the tests for each new player; Reset clears objects, pending invokes and time
	/// but not PlayerPrefs, so saved settings survive a restart.
	/// </summary>
	public static void Start()
	{
		quit = false;
		Engine.Reset();
		SceneManager.LoadScene(1);
		// The load only takes effect inside this frame, which builds the menu and runs its
		// OnEnable, Start and first Update.
		Engine.Frame(FrameTime);
	}

	public static void Do(string line)
	{
		// Splits at the first space only, so "nextForwardMissions true" gives the method name and
		// "true"; a line with no space leaves the argument null, which makes wait and key throw.
		string[] words = line.Split(' ', 2);
		string argument = words.Length > 1 ? words[1] : null;
		if (words[0] == "wait")
		{
			// "wait 2.9" runs 145 frames and "wait 0" none, leaving only the closing frame;
			// negative times also run none.
			for (int frames = (int)MathF.Round(float.Parse(argument, CultureInfo.InvariantCulture) / FrameTime); frames > 0; frames--)
			{
				Engine.Frame(FrameTime);
			}
		}
		else if (words[0] == "key")
		{
			// The key counts as released only during the closing frame below; the frame after that
			// clears it again.
			Engine.Release(Enum.Parse<KeyCode>(argument));
		}
		else
		{
			Click(words[0], argument);
		}
		// Gives each command one frame, so scene loads, OnEnable and Start it triggers have
		// happened before the UI is printed.
		Engine.Frame(FrameTime);
	}

	// Calls the method on the scene's script that has it, as its button would.
	static void Click(string method, string argument)
	{
		// Objects are searched in creation order, inactive ones included; DeclaredOnly keeps
		// inherited members such as Invoke or GetComponent from matching a command.
		foreach (MonoBehaviour script in Engine.objects.SelectMany(o => o.GetComponents<MonoBehaviour>()))
		{
			MethodInfo handler = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
			if (handler != null)
			{
				// Runs first, so for example the weapon display is active before openShop uses it.
				wiring.GetValueOrDefault(method)?.Invoke();
				// Each parameter is filled from the one argument: a Slider parameter gets the
				// registered slider set to it, any other is converted with invariant culture
				// ("true" to bool, "1" to int); a missing argument for a value-type parameter
				// fails the conversion.
				handler.Invoke(script, handler.GetParameters().Select(p => p.ParameterType == typeof(Slider) ? Slide(method, argument) : Convert.ChangeType(argument, p.ParameterType, CultureInfo.InvariantCulture)).ToArray());
				return;
			}
		}
		Console.WriteLine("No script here has " + method);
	}

	/// <summary>
	/// Sets the value before the handler reads it; only the three settings handlers are registered,
	/// so any other method taking a Slider throws KeyNotFoundException.
	/// </summary>
	static object Slide(string method, string argument)
	{
		sliders[method].value = float.Parse(argument, CultureInfo.InvariantCulture);
		return sliders[method];
	}

	// The visible UI: each active text, button, slider and image.
	public static string Ui()
	{
		// Lines follow object creation order, then component order; children of an inactive parent
		// are skipped through activeInHierarchy.
		StringBuilder ui = new StringBuilder();
		foreach (GameObject o in Engine.objects.Where(o => o.activeInHierarchy))
		{
			foreach (Component c in o.GetComponents<Component>())
			{
				if (c is Text text)
				{
					// Multi-line text is joined with " / " and trailing separators are trimmed, so
					// "Find the convoy\nStop the lead truck\n" prints as "Find the convoy / Stop
					// the lead truck"; null text prints nothing after the colon.
					ui.AppendLine(o.name + ": " + text.text?.Replace("\n", " / ").TrimEnd(' ', '/'));
				}
				else if (c is Button button)
				{
					ui.AppendLine("[" + o.name + "]" + (button.interactable ? "" : " (not interactable)"));
				}
				else if (c is Slider slider)
				{
					ui.AppendLine(o.name + " = " + slider.value.ToString(CultureInfo.InvariantCulture));
				}
				else if (c is Image image)
				{
					ui.AppendLine(o.name + ": " + image.sprite?.name);
				}
			}
		}
		return ui.ToString();
	}

	/// <summary>
	/// Each component gets its own object, named for the UI listing; the parent link only affects
	/// activeness and destruction, not position.
	/// </summary>
	static T Add<T>(string name, GameObject parent = null) where T : Component, new()
	{
		GameObject o = new GameObject(name);
		o.transform.parent = parent?.transform;
		return o.AddComponent<T>();
	}

	static Text Label(string name, string text, GameObject parent = null)
	{
		Text label = Add<Text>(name, parent);
		label.text = text;
		return label;
	}

	static Transform Point(string name, float x, float y, float z, Transform parent = null)
	{
		Transform point = new GameObject(name).transform;
		point.position = new Vector3(x, y, z);
		point.parent = parent;
		return point;
	}

	/// <summary>
	/// The sprite carries only a name, which is what Ui prints for an image.
	/// </summary>
	static Sprite Art(string name) => new Sprite { name = name };

	/// <summary>
	/// The caller chooses what the timer does when it runs out by setting isDeactive, autoDestroy
	/// or isEnable on the returned timer.
	/// </summary>
	static autoDeactiveDestroy Timed(Component on, float time)
	{
		autoDeactiveDestroy timer = on.gameObject.AddComponent<autoDeactiveDestroy>();
		timer.time = time;
		return timer;
	}

	static void Menu()
	{
		GameMenu menu = Add<GameMenu>("Menu");
		menu.gameObject.AddComponent<backPress>().isBackPressExit = true;
		// Starts inactive, and FindWithTag skips inactive objects, so the menu test expects the
		// object that tag finds to be a different, active Ads object.
		GameObject ads = new GameObject("Ads") { tag = "Ads" };
		ads.AddComponent<Ads>();
		ads.SetActive(false);
		menu.AdsObject = ads;
		// Two texts each, for the main menu and the shop, as the tests expect both "Cash" and
		// "ShopCash" to show the same amount.
		menu.levelTexts = new[] { Add<Text>("Level"), Add<Text>("ShopLevel") };
		menu.cashTexts = new[] { Add<Text>("Cash"), Add<Text>("ShopCash") };
		// Indexed by Mission.missionBase: 0 is Desert Highway, 1 is Harbour.
		menu.EnvironmentTitles = new[] { "Desert Highway", "Harbour" };
		// Two missions per environment, numbered 1/4 to 4/4 across both in the UI.
		menu.Missions = new[]
		{
			new Mission { missionBase = 0, MissionIndex = 0, MissionSummary = "Stop the convoy", details = new[] { "Find the convoy", "Stop the lead truck" }, CashReward = 500, XP_Reward = 150 },
			new Mission { missionBase = 0, MissionIndex = 1, MissionSummary = "Catch the courier", details = new[] { "Chase the courier's car" }, CashReward = 800, XP_Reward = 300 },
			new Mission { missionBase = 1, MissionIndex = 0, MissionSummary = "Guard the docks", details = new[] { "Watch the gate", "Stop the smugglers' van" }, CashReward = 600, XP_Reward = 200 },
			new Mission { missionBase = 1, MissionIndex = 1, MissionSummary = "Sink the speedboat", details = new[] { "Reach the pier" }, CashReward = 1000, XP_Reward = 450 }
		};
		// One picture per mission, in the same order, named "<summary> picture".
		menu.MissionImageSprite = menu.Missions.Select(m => Art(m.MissionSummary + " picture")).ToArray();
		menu.MissionBaseTitle = Add<Text>("Environment");
		menu.MissionNumbersText = Add<Text>("MissionNumber");
		menu.MissionTitleText = Add<Text>("MissionTitle");
		menu.MissionDetailsText = Add<Text>("MissionDetails");
		menu.MissionRewardText = Add<Text>("CashReward");
		menu.MissionXPRewardText = Add<Text>("XPReward");
		menu.MissionImage = Add<Image>("MissionImage");
		menu.MissionLockScreen = Label("MissionLock", "Mission locked").gameObject;
		menu.StartButton = Add<Button>("Start");
		menu.previewCamera = new GameObject("PreviewCamera");
		// Three points for the preview camera's path; the menu test checks the camera heading
		// toward the first and then the second.
		menu.movePoints = new[] { Point("CameraPoint1", 10f, 5f, 0f), Point("CameraPoint2", 0f, 5f, 10f), Point("CameraPoint3", -10f, 5f, 0f) };
		GameObject display = new GameObject("WeaponDisplay");
		display.AddComponent<rotateAround>();
		wiring["openShop"] = () => display.SetActive(true);
		// Prices 0, 200 and 10000 against the 300 starting cash the tests show: the first is free,
		// the second affordable, the third not.
		menu.weapons = new[] { Weapon("Beretta M9", 40f, 30f, 15f, 2f, 0, display), Weapon("AK-47", 70f, 60f, 30f, 3f, 200, display), Weapon("M4 Carbine", 65f, 80f, 30f, 2.5f, 10000, display) };
		menu.weaponsSliders = new[] { Add<Slider>("Damage"), Add<Slider>("Range"), Add<Slider>("ClipSize"), Add<Slider>("ReloadTime") };
		// Order matters to the menu: Equipped, Equip, Buy; the price text is a child of Buy, so it
		// hides with it.
		menu.storeButtons = new[] { Add<Button>("Equipped"), Add<Button>("Equip"), Add<Button>("Buy") };
		menu.priceText = Add<Text>("Price", menu.storeButtons[2].gameObject);
		Array.ForEach(menu.storeButtons, b => b.gameObject.SetActive(false));
		// The timer lives on the popup itself and deactivates it 3 s after each showing, as the
		// timed-objects test checks twice in a row.
		autoDeactiveDestroy popupTimer = Timed(new GameObject("Popup").transform, 3f);
		popupTimer.isDeactive = true;
		menu.popup = popupTimer.gameObject;
		menu.popupStatus = Add<Text>("PopupStatus", menu.popup);
		menu.popup.SetActive(false);
		// Keyed by handler name so Click can hand the slider to that handler.
		sliders["changeSoundEffectsVolume"] = menu.SoundsEffectsSlider = Add<Slider>("SoundEffects");
		sliders["changeMusicVolume"] = menu.MusicSlider = Add<Slider>("Music");
		sliders["changeQualitySettings"] = menu.GameQualitySlider = Add<Slider>("Quality");
	}

	static GameObject Weapon(string name, float damage, float range, float clipSize, float reloadTime, int price, GameObject display)
	{
		// Every weapon is a child of the display named "Weapon", inactive, with an image that
		// carries its own name.
		weaponDetails weapon = Add<weaponDetails>("Weapon", display);
		weapon.gameObject.AddComponent<Image>().sprite = Art(name);
		weapon.Damage = damage;
		weapon.Range = range;
		weapon.ClipSize = clipSize;
		weapon.ReloadTime = reloadTime;
		weapon.price = price;
		weapon.gameObject.SetActive(false);
		return weapon.gameObject;
	}

	static void Loading()
	{
		LoadingData loading = Add<LoadingData>("Loading");
		// Twenty pictures, matching the twenty names and details the loading test looks up by
		// index.
		loading.gunsImages = Enumerable.Range(0, 20).Select(i => Art("gun picture " + i)).ToArray();
		loading.headingText = Add<Text>("Heading");
		loading.detailsText = Add<Text>("Details");
		loading.speiteImage = Add<Image>("GunImage");
	}

	static void Gameplay()
	{
		GameManager manager = Add<GameManager>("GameManager");
		// Tagged so it can be found with GameObject.FindWithTag.
		manager.gameObject.tag = "GameManager";
		manager.weapon = Add<Image>("PlayerWeapon").gameObject;
		manager.weapon.GetComponent<Image>().sprite = Art("rifle in hand");
		manager.missionFailedScreen = Label("MissionFailed", "Mission failed").gameObject;
		// The summary text and BackToMenu button are children of the failed screen, so they appear
		// only with it.
		manager.MissionSummaryGameOverText = Add<Text>("MissionSummary", manager.missionFailedScreen);
		Add<Button>("BackToMenu", manager.missionFailedScreen);
		manager.missionFailedScreen.SetActive(false);
		VehicleControl target = Add<VehicleControl>("Target");
		target.agent = target.gameObject.AddComponent<NavMeshAgent>();
		target.audioSource = target.gameObject.AddComponent<AudioSource>();
		target.engineStartSound = new AudioClip { name = "engine start" };
		// Four wheel points parented to the target, all starting at the origin.
		target.wheels = Enumerable.Range(1, 4).Select(i => Point("Wheel" + i, 0f, 0f, 0f, target.transform)).ToArray();
		// The target starts at the origin, so the path is 40 units: with acceleration 4 it reaches
		// speed 8 after 2 s and 8 units, and the last 32 units take 4 s more.
		target.DestinationPoint = Point("Destination", 0f, 0f, 40f);
		target.speed = 8f;
		target.acceleration = 4f;
		// The objective text is destroyed 4 s after it appears.
		Timed(Label("Objective", "Stop the target before it escapes"), 4f).autoDestroy = true;
		// The Fire button starts not interactable and its timer enables it after 2 s.
		autoDeactiveDestroy fireTimer = Timed(Add<Button>("Fire"), 2f);
		fireTimer.btn = fireTimer.GetComponent<Button>();
		fireTimer.btn.interactable = false;
		fireTimer.isEnable = true;
	}
}
