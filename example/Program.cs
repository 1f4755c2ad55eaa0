// The engine's part here: builds the two scenes as the editor left them, runs the frames and turns typed lines into taps.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using Invector.CharacterController;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
	public static void Main()
	{
		Open();
		string line;
		while ((line = Console.ReadLine()) != null)
			try
			{
				Line(line);
			}
			catch (Exception e)
			{
				// Messages run through reflection, which wraps a handler's exception in
				// TargetInvocationException; GetBaseException reaches the innermost message, and
				// the loop goes on to the next line.
				Console.WriteLine(e.GetBaseException().Message);
			}
	}

	public static void Open()
	{
		// Assigning overwrites earlier entries, so Open can run again, as each test does, and
		// rebuild the menu from nothing.
		SceneManager.scenes["MainMenu"] = MainMenu;
		SceneManager.scenes["GamePlay"] = GamePlay;
		SceneManager.LoadScene("MainMenu");
		// LoadScene builds the objects at once; this frame gives them Start and a first Update.
		Engine.Frame();
	}

	public static void Line(string line)
	{
		// RemoveEmptyEntries makes a run of spaces one separator and leaves a blank line with no
		// words.
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Invariant culture keeps the dot in 0.02 meaningful on any locale; a missing word throws,
		// which Main reports.
		float Number(int i) => float.Parse(w[i], CultureInfo.InvariantCulture);
		if (w.Length == 0)
			return;
		switch (w[0])
		{
			case "wait":
				// Frames are 0.02 s, so wait 1 runs 50 of them, and wait 0.01 gives 0.5, which
				// MathF.Round takes to the even 0. Time.timeScale is ignored here, so at 0 the
				// frames still run while game time stands still.
				for (int i = (int)MathF.Round(Number(1) / 0.02f); i > 0; i--)
					Engine.Frame();
				break;
			case "drag":
				// The base type matches either a CNJoystick or a CNTouchpad; the axes keep their
				// values until the next drag.
				CNControl control = Find(w[1]).GetComponent<CNControl>();
				control.horizontal = Number(2);
				control.vertical = Number(3);
				break;
			case "touch":
			case "leave":
				Touch(Find(w[1]), Find(w[2]), w[0] == "touch" ? "Enter" : "Exit");
				break;
			case "show":
				GameObject g = Find(w[1]);
				Console.WriteLine(g.name + (g.activeInHierarchy ? " shown" : " hidden"));
				// GetFields without flags lists public fields, static ones included; Text prints
				// collections in brackets.
				foreach (Component c in g.components)
					Console.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ", c.GetType().GetFields().Select(f => f.Name + "=" + Text(f.GetValue(c)))));
				break;
			default:
				// Anything else is an object, a message and an optional integer, which only a
				// handler taking a parameter receives; false means no component on the object has
				// the method.
				if (!Find(w[0]).SendMessage(w[1], w.Length > 2 ? int.Parse(w[2]) : null))
					Console.WriteLine(w[0] + " has no " + w[1]);
				break;
		}
	}

	/// <summary>
	/// Inactive objects count too; among equal names the earliest created wins, and destroyed ones,
	/// gone from GameObject.all, are never found.
	/// </summary>
	public static GameObject Find(string name) =>
		GameObject.all.Find(g => g.name == name) ?? throw new ArgumentException("no object or command " + name);

	/// <summary>
	/// Strings print whole and null prints empty; a string array such as the objective texts prints
	/// as [Beat the enemies Swim to the building Survive].
	/// </summary>
	static string Text(object v) => v is IEnumerable e && !(v is string) ? "[" + string.Join(" ", e.Cast<object>()) + "]" : v + "";

	// A's collider meets or leaves b's, as triggers when either is one.
	static void Touch(GameObject a, GameObject b, string phase)
	{
		// Both objects need a Collider, or reading isTrigger throws and Main reports it.
		Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
		if (ca.isTrigger || cb.isTrigger)
		{
			a.SendMessage("OnTrigger" + phase, cb);
			b.SendMessage("OnTrigger" + phase, ca);
			return;
		}
		ContactPoint[] at = { new ContactPoint { point = a.transform.position } };
		a.SendMessage("OnCollision" + phase, new Collision { gameObject = b, contacts = at });
		b.SendMessage("OnCollision" + phase, new Collision { gameObject = a, contacts = at });
	}

	static GameObject New(string name, GameObject parent = null, bool active = true, float x = 0, float y = 0, float z = 0)
	{
		GameObject g = new GameObject(name) { activeSelf = active };
		g.transform.position = new Vector3(x, y, z);
		if (parent)
			g.transform.SetParent(parent.transform);
		return g;
	}

	static GameObject Body(string name, string tag, bool trigger = false, bool active = true, float x = 0)
	{
		GameObject g = New(name, active: active, x: x);
		g.tag = tag;
		g.AddComponent<Collider>().isTrigger = trigger;
		return g;
	}

	static void MainMenu()
	{
		MainMenuController menu = New("Menu").AddComponent<MainMenuController>();
		menu.mainMenuPanel = New("Panel");
		menu.levelSelect = New("LevelList", active: false);
		LevelSelection1 levels = menu.levelSelect.AddComponent<LevelSelection1>();
		levels._levelSelection = menu.levelSelect;
		levels.loadScene = New("Loading", active: false).AddComponent<AsynLoadingScreen>();
		for (int i = 1; i <= 3; i++)
		{
			GameObject level = New("Level" + i, menu.levelSelect);
			level.AddComponent<Image>();
			// Only level 1 starts playable; levels 2 and 3 show their lock, and no overlay is
			// shown.
			level.AddComponent<Button>().interactable = i == 1;
			New("Overlay" + i, level, false);
			New("Lock" + i, level, i > 1);
		}
		New("Store").AddComponent<MyIAPManager>();
	}

	static void GamePlay()
	{
		// With the player at the origin, the eye's y of 1.6 is also its height above the player.
		GameObject player = Body("Player", "Player"), eye = New("eye", player, y: 1.6f);
		GameObject shark = New("Shark", active: false), attack = Body("AttackShark", "Untagged", active: false);
		New("eye", attack, y: 0.5f);
		CNJoystick joystick = New("Joystick").AddComponent<CNJoystick>();
		CNTouchpad touchpad = New("Touchpad").AddComponent<CNTouchpad>();
		Slider slider = New("Slider", active: false).AddComponent<Slider>();
		slider.value = 0.5f;

		player.AddComponent<vThirdPersonInput>().Myjoyestick = joystick;
		player.AddComponent<Rigidbody>();
		Animator anim = player.AddComponent<Animator>();
		PlayerHealth health = player.AddComponent<PlayerHealth>();
		health.playerhealthBAr = New("HealthBar").AddComponent<Image>();
		health.levelFail = New("LevelFail", active: false);
		player.AddComponent<swiming>().watereffect = New("WaterEffect", active: false);
		// Water is a trigger and Building a solid body, so touch and leave reach them through
		// trigger and collision messages respectively.
		Body("Water", "water", true, x: 10);
		Body("Building", "building", x: 20);

		InGameUIHnadler ui = player.AddComponent<InGameUIHnadler>();
		ui.robot = New("Robot", player);
		ui.TPperon = player;
		ui.shark = shark;
		ui.attactShark = attack;
		ui.backSlip = ui.zombiePunch = ui.hurricaneKick = ui.flyingPunch = ui.anim = anim;
		ui.sharkAnim = shark.AddComponent<Animator>();
		GameObject camera = New("Camera", y: 3, z: -6);
		// Near and off camera are one component, so these three values sit on the only camera;
		// AimOnAndOff expects them back after OFFCamera.
		ui.offCamera = ui.nearCamera = camera.AddComponent<vThirdPersonCamera>();
		ui.nearCamera.rightOffset = 0.4f;
		ui.nearCamera.defaultDistance = 2.5f;
		ui.nearCamera.height = 1.4f;
		camera.AddComponent<LookTargetCamera>().player = player.transform;
		ui.robotControl = New("RobotControl");
		ui.shootMode = New("ShootMode", active: false);
		ui.CNControler = New("CNControler");
		ui.transBUtton = New("TransButton", active: false);
		ui.bulletBUtton = New("BulletButton", active: false);
		ui.slider = slider.gameObject;
		ui.gun = New("Gun", active: false);
		ui.crossHair = New("CrossHair", active: false).AddComponent<Image>();
		ui.crossHair1 = New("CrossHair1", active: false).AddComponent<Image>();
		ui.punchparticle = New("PunchParticle", active: false);
		ui.kickparticle = New("KickParticle", active: false);
		ui.groundparticle = Body("GroundParticle", "Untagged", true, false);
		ui.groundparticle.AddComponent<ParticleDestroy>();
		ui.emptyObject = New("FirePoint", player, z: 1);
		Body("Bullet", "Untagged", x: 1).AddComponent<ParticleDestroy>();

		SharkControl control = shark.AddComponent<SharkControl>();
		shark.AddComponent<Rigidbody>();
		control.myjoy = joystick;
		control.mytouch = touchpad;
		control.speed = 2;
		control.touchSpeed = 1;
		control.tilt = 30;
		SharkController swim = attack.AddComponent<SharkController>();
		swim.anim = attack.AddComponent<Animator>();
		swim.joystick = joystick;
		swim.slider = slider;

		// The first enemy patrols within reach of the player, the second far off.
		for (int i = 1; i <= 2; i++)
		{
			// i·i·3 puts Enemy1 at x 3 and Enemy2 at x 12, inside and outside AICont's
			// attackDistance of 5 from the player at the origin.
			GameObject enemy = Body("Enemy" + i, "Enemy", x: i * i * 3);
			enemy.AddComponent<Animator>();
			enemy.AddComponent<EnemyHealth>();
			AICont ai = enemy.AddComponent<AICont>();
			ai.player = player.transform;
			ai.eye = eye.transform;
			enemy.AddComponent<NavMeshAgent>().stoppingDistance = 0.5f;
			// Each enemy gets three points, one unit past it in x at z −1, 0 and 1, named from
			// enemy and index: Enemy1's are Point10 to Point12.
			enemy.AddComponent<PatrolPoint>().patroling = Enumerable.Range(0, 3).Select(p => New("Point" + i + p, x: i * i * 3 + 1, z: p - 1).transform).ToArray();
		}

		ObjectScreenScript objective = New("Objective").AddComponent<ObjectScreenScript>();
		objective.objectiveText = new[] { "Beat the enemies", "Swim to the building", "Survive" };
		objective.textObject = New("ObjectiveText", objective.gameObject).AddComponent<Text>();
		New("Ads").AddComponent<MyAdsHandler>().playerHealth = health;
	}
}
