// The start: does the engine's part. Scene.Load builds in code what the Unity scene holds; then commands from standard input play it.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

// Load empties Engine and builds the whole scene; its closing frame runs Awake, OnEnable and Start
// with every field already set.
Scene.Load();
for (string line; (line = Console.ReadLine()) != null;) {
	// Each failure is a SystemException: a bad number, a missing word, an unknown name or no
	// bullet to hit. Any of them prints the command list, and the loop reads on.
	try { Scene.Command(line); }
	catch (SystemException) { Console.WriteLine("commands: click NAME, joy X Y, enter NAME, hit NAME, run N, show"); }
}

public static class Scene {
	static GameObject Obj(string name, GameObject parent = null) {
		var g = new GameObject(name);
		g.transform.parent = parent?.transform;
		return g;
	}
	/// <summary>
	/// Every object built through Add carries a BoxCollider, since Engine.Click ignores objects
	/// without an enabled Collider and the enter and hit commands pass colliders.
	/// </summary>
	static T Add<T>(string name, GameObject parent) where T : Component, new() {
		var g = Obj(name, parent);
		g.AddComponent<BoxCollider>();
		return g.AddComponent<T>();
	}
	/// <summary>
	/// The Renderer is needed because Show reads t.renderer.enabled on each active TextMesh.
	/// </summary>
	static TextMesh Text(string name, GameObject parent, string text) {
		var g = Obj(name, parent);
		g.AddComponent<Renderer>();
		var t = g.AddComponent<TextMesh>();
		t.text = text;
		return t;
	}

	public static void Load() {
		Engine.Reset();
		var menu = Obj("MenuGUI");
		var unlock = menu.AddComponent<LevelUnLock>();
		Add<MyButtomEvents>("Level1", menu);
		unlock.col2 = Add<MyButtomEvents>("Level2", menu).GetComponent<BoxCollider>();
		unlock.col3 = Add<MyButtomEvents>("Level3", menu).GetComponent<BoxCollider>();
		// Level 2 and 3 start with disabled colliders, so clicks on them are ignored; the tests
		// show each opens after the level before is finished.
		unlock.col2.enabled = unlock.col3.enabled = false;
		unlock.spriteLock2 = Obj("Lock2", menu).AddComponent<SpriteRenderer>();
		unlock.spriteLock3 = Obj("Lock3", menu).AddComponent<SpriteRenderer>();

		// Only this instance gets menuGUI, so its Awake makes it the shared mbe; the button
		// instances leave mbe alone.
		var mbe = Obj("Events").AddComponent<MyButtomEvents>();
		mbe.menuGUI = menu;
		mbe.gameGUI = Obj("GameGUI");
		mbe.shootGUI = Obj("ShootGUI");
		Add<MyButtomEvents>("Fire", mbe.shootGUI);
		mbe.shootGUI.SetActive(false);
		mbe.crashGUI = Obj("CrashGUI");
		Add<MyButtomEvents>("Menu", mbe.crashGUI);
		mbe.crashText = Text("CrashText", mbe.crashGUI, "");
		mbe.crashGUI.SetActive(false);
		mbe.finishGUI = Obj("FinishGUI");
		Add<MyButtomEvents>("Menu", mbe.finishGUI);
		mbe.finishGUI.SetActive(false);
		// Every screen but MenuGUI starts hidden, so the first show lists only the menu.
		mbe.gameGUI.SetActive(false);

		var truck = Obj("Ural");
		truck.transform.position = new Vector3(0, 1, 0);
		truck.AddComponent<Rigidbody>();
		truck.AddComponent<AudioSource>();
		var car = truck.AddComponent<CarUral>();
		// Triggers act only on a collider named Body, and the enter command passes this one.
		Obj("Body", truck).AddComponent<BoxCollider>();
		car.wC = new WheelCollider[4];
		for (int i = 0; i < 4; i++) {
			var wheel = Obj("Wheel" + i, truck);
			car.wC[i] = wheel.AddComponent<WheelCollider>();
			wheel.AddComponent<WheelPlayer>();
		}
		car.trackLMat = new Material();
		car.trackRMat = new Material();
		car.wheelL = Obj("WheelL", truck).transform;
		car.wheelR = Obj("WheelR", truck).transform;
		car.targetLevel = Obj("TargetLevel").transform;
		car.targetLevel.position = new Vector3(0, 1, 200);
		car.targetLevel.eulerAngles = new Vector3(0, 90, 0);

		var turret = Obj("Turret", truck);
		turret.AddComponent<AudioSource>();
		var gun = turret.AddComponent<Gun>();
		gun.enabled = false;
		gun.myTr = turret.transform;
		gun.mainPivot = Obj("Pivot", turret).transform;
		gun.pointSpawn = Obj("Spawn", gun.mainPivot.gameObject).transform;
		gun.gunSound = new AudioClip();
		gun.fxGun = Obj("Flash", turret);
		gun.fxGun.AddComponent<LightFx>().lightFx = gun.fxGun.AddComponent<Light>();
		gun.fxGun.SetActive(false);
		// The bullet template stays inactive; Instantiate copies it as Bullet(Clone), the name the
		// hit command searches for.
		gun.prefBullet = Obj("Bullet");
		gun.prefBullet.AddComponent<Rigidbody>();
		gun.prefBullet.AddComponent<Bullet>();
		gun.prefBullet.SetActive(false);

		var cam = Obj("Camera").AddComponent<SmoothFollowC>();
		cam.levelTarget = truck.transform;
		cam.gunTarget = gun.mainPivot;
		Obj("Heyzap").AddComponent<LANRIDORHeyzap>().banner = true;

		mbe.levels = new GameObject[3];
		for (int n = 1; n <= 3; n++) {
			// levels[n - 1] holds course n, matching ShowLevel's i == n - 1; each course starts
			// hidden.
			var root = mbe.levels[n - 1] = Obj("Course" + n);
			root.SetActive(false);
			for (int i = 1; i <= 18; i++)
				Add<CheckTrigger>("Check" + i, root);
			Add<FinishTrigger>("Finish", root);
			// All three pillars share one name and Find returns the first active one, so enter
			// Pillar always reaches the shown course's first pillar.
			for (int i = 0; i < 3; i++)
				Add<PillarTrigger>("Pillar", root);
			var tut = Add<MyButtomEvents>("Tut", root).gameObject;
			tut.SetActive(false);
			if (n == 1) {
				var l1 = root.AddComponent<Level1>();
				l1.tut1 = tut;
				l1.textAlert = Text("Alert", root, "Pillar hit");
				l1.currPillar = Text("Pillars", root, "0");
			} else if (n == 2) {
				var l2 = root.AddComponent<Level2>();
				l2.tut2 = tut;
				l2.textAlert = Text("Alert", root, "-10 sec");
				l2.textMin = Text("Min", root, "03");
				l2.textSec = Text("Sec", root, "59");
			} else {
				var l3 = root.AddComponent<Level3>();
				l3.tut3 = tut;
				l3.textAlert = Text("Alert", root, "-10 sec");
				l3.textMin = Text("Min", root, "03");
				l3.textSec = Text("Sec", root, "59");
				l3.textAdd = Text("Add", root, "+20 sec");
				l3.textMissed = Text("Missed", root, "Missed");
				l3.shootZone = Add<ShootTrigger>("Shoot", root);
				l3.gunScr = gun;
				l3.shootZone.targets = new GameObject[3];
				for (int i = 0; i < 3; i++)
					l3.shootZone.targets[i] = Obj("Target", root).AddComponent<BoxCollider>().gameObject;
			}
		}
		// Until this first frame Engine is not running, so the Wake calls from SetActive while
		// building did nothing.
		Engine.Frame();
	}

	public static void Command(string line) {
		var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
			return;
		// The target is looked up among active objects only, so a name inside a hidden screen or
		// course gives null.
		var target = w.Length > 1 ? GameObject.Find(w[1]) : null;
		// run N plays N frames; a count of zero or less plays none.
		if (w[0] == "run")
			for (int i = int.Parse(w[1]); i > 0; i--)
				Engine.Frame();
		else if (w[0] == "joy") {
			// Invariant culture makes 0.5 parse the same under any locale; the axes stay set until
			// the next joy.
			Engine.axes["Horizontal"] = float.Parse(w[1], CultureInfo.InvariantCulture);
			Engine.axes["Vertical"] = float.Parse(w[2], CultureInfo.InvariantCulture);
		} else if (w[0] == "show")
			Show();
		else if (target == null)
			throw new ArgumentException(line);
		else if (w[0] == "click")
			Engine.Click(target);
		else if (w[0] == "enter")
			target.SendMessage("OnTriggerEnter", GameObject.Find("Body").GetComponent<Collider>());
		else if (w[0] == "hit")
			Engine.objects.Last(g => g.name == "Bullet(Clone)").SendMessage("OnTriggerEnter", target.GetComponent<Collider>());
		else
			throw new ArgumentException(line);
	}

	static void Show() {
		var car = Object.FindObjectOfType<CarUral>();
		// Positions and numbers print with at most one decimal and invariant culture, so output is
		// the same under any locale.
		Console.WriteLine(FormattableString.Invariant($"level {MyButtomEvents.GetLevel()}, timeScale {Time.timeScale}, truck at {car.transform.position} heading {car.transform.eulerAngles.y:0.#} torque {car.wC[0].motorTorque:0.#}"));
		foreach (var t in Object.FindObjectsOfType<TextMesh>())
			if (t.renderer.enabled)
				Console.WriteLine(t.name + ": " + t.text);
		Console.WriteLine("showing: " + string.Join(", ", Engine.objects.Where(g => g.activeInHierarchy && (g.name.EndsWith("GUI") || g.name == "Tut")).Select(g => g.name)));
	}
}
