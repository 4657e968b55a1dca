// The start: does the engine's part for the game's scripts and no more. It builds the scenes in code as the scene
// files would hold them (art is a blank texture named after the field it fills), and plays them from typed commands.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

static class Program
{
	/// <summary>
	/// Layer numbers; each is shifted into a mask below, so Terrain 8 gives 256, Turrets 9 gives
	/// 512 and Spheres 10 gives 1024, and they must match the layers set on the ground, the turrets
	/// and the aim spheres.
	/// </summary>
	const int Terrain = 8, Turrets = 9, Spheres = 10;
	/// <summary>
	/// Index of the scene last built, set by the wrapper in Scene and printed first by Show.
	/// </summary>
	static int loaded;

	static void Main()
	{
		Screen.width = 1280;
		Screen.height = 720;
		PlayerPrefs.folder = Environment.GetEnvironmentVariable("GAME_PREFS_DIR") ?? ".";
		Application.report = Console.WriteLine;
		// Scene 0 is the vehicle menu, 1 the level menu, 2 the loading screen; the levels follow.
		Scene(0, VehicleMenu);
		Scene(1, () => Add<LvlMenu>(new GameObject("LvlMenu")));
		Scene(2, () => Add<LoadingGame>(new GameObject("Loading")));
		// Level 1 becomes scene 3 and level 10 scene 12, and all ten are built by the same Level
		// method.
		for (int level = 1; level <= 10; level++) Scene(level + 2, Level);
		Application.LoadLevel(0);
		// One frame runs before any command is read.
		PlayerLoop.Frame();
		string line;
		// Input ends at a quit from the game, at end of input (ReadLine gives null) or at a line
		// that trims to "quit".
		while (!Application.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
			if (!Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries), line))
				Console.WriteLine("can't read: " + line);
	}

	/// <summary>
	/// True when the line was understood; a blank line counts as understood and does nothing.
	/// </summary>
	static bool Run(string[] w, string line)
	{
		if (w.Length == 0) return true;
		try
		{
			switch (w[0])
			{
				case "frames": Frames(int.Parse(w[1])); return true;
				// Holds the button for one frame and releases it in the next, so scripts see it
				// down and then up; GUI.Button only reports a press in the frame of release.
				case "click":
					Input.mousePosition = Point(w[1], w[2]);
					Input.mouseHeld = true;
					Frames(1);
					Input.mouseHeld = false;
					Frames(1);
					return true;
				// Unlike click, this runs no frame; the button stays held until mouseup.
				case "mouse": Input.mousePosition = Point(w[1], w[2]); Input.mouseHeld = true; return true;
				case "mouseup": Input.mouseHeld = false; return true;
				// The finger's id is the key, so a repeated id moves that finger rather than
				// adding one.
				case "touch": Input.fingers[int.Parse(w[1])] = Point(w[2], w[3]); return true;
				case "lift": Input.fingers.Remove(int.Parse(w[1])); return true;
				// The key name is all of the line after "key", so it may hold spaces: "key left
				// shift" adds "left shift". A bare "key" is reported as unreadable.
				case "key": Input.keysDown.Add(line.Trim().Substring(3).Trim()); return w.Length > 1;
				case "axis": Input.axes[w[1]] = float.Parse(w[2], CultureInfo.InvariantCulture); return true;
				// Only the sideways tilt is set; y and z are 0.
				case "tilt": Input.acceleration = new Vector3(float.Parse(w[1], CultureInfo.InvariantCulture), 0, 0); return true;
				case "show": Show(); return true;
			}
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is OverflowException) { }
		// An unknown command, a bad number or a missing word (caught above) all end here.
		return false;
	}

	/// <summary>
	/// Stops early once the game asks to quit.
	/// </summary>
	static void Frames(int n)
	{
		for (int i = 0; i < n && !Application.quit; i++) PlayerLoop.Frame();
	}

	// Commands give points from the top-left; the engine's input has its origin bottom-left.
	static Vector3 Point(string x, string y)
	{
		// With the screen 720 high, a command's y of 100 becomes 620.
		return new Vector3(float.Parse(x, CultureInfo.InvariantCulture), Screen.height - float.Parse(y, CultureInfo.InvariantCulture), 0);
	}

	/// <summary>
	/// Prints every active object's visible text, texture and sound, then the GUI calls, then where
	/// each top-level object stands; prefabs are not in the scene list, so none of them is printed.
	/// </summary>
	static void Show()
	{
		Console.WriteLine("scene " + loaded);
		foreach (GameObject go in GameObject.scene)
		{
			if (!go.active) continue;
			GUIText text = go.GetComponent<GUIText>();
			if (text != null && text.enabled && text.text != "") Console.WriteLine("text " + go.name + " \"" + text.text + "\"");
			GUITexture texture = go.GetComponent<GUITexture>();
			if (texture != null && texture.enabled)
			{
				Rect r = texture.ScreenRect;
				// The rect's origin is bottom-left; this prints its top edge measured from the
				// top, as commands give points. A pad at y 0.2 has r.y 69 and height 150, so 720 -
				// 69 - 150 = 501.
				Console.WriteLine("texture {0} {1:0} {2:0} {3:0}x{4:0}", go.name, r.x, Screen.height - r.y - r.height, r.width, r.height);
			}
			AudioSource sound = go.GetComponent<AudioSource>();
			if (sound != null) Console.WriteLine("sound {0} volume {1:0.00} pitch {2:0.00}{3}", go.name, sound.volume, sound.pitch, sound.isPlaying ? " playing" : "");
		}
		foreach (string call in GUI.calls) Console.WriteLine("gui " + call);
		foreach (GameObject go in GameObject.scene)
		{
			Vector3 p = go.transform.position;
			// Children are skipped; they move with their parents.
			if (go.active && go.transform.parent == null)
				Console.WriteLine("object {0} ({1:0.0}, {2:0.0}, {3:0.0}) turned {4:0.0}", go.name, p.x, p.y, p.z, go.transform.eulerAngles.y);
		}
	}

	static void Scene(int index, Action build)
	{
		// The builder is wrapped so that loaded is set before the scene's objects are made.
		Application.levels[index] = () =>
		{
			loaded = index;
			build();
		};
	}

	static void VehicleMenu()
	{
		Menu menu = Add<Menu>(new GameObject("Menu"));
		menu.car1 = Obj("Car1", null, 0, 0, 0);
		menu.car2 = Obj("Car2", null, 0, 0, 0);
		menu.car3 = Obj("Car3", null, 0, 0, 0);
		menu.car4 = Obj("Car4", null, 0, 0, 0);
		menu.car5 = Obj("Car5", null, 0, 0, 0);
		menu.box = Obj("LockBox", null, 0, 1, 0);
		// The lock box starts hidden.
		menu.box.SetActive(false);
		Add<MenuRotation>(new GameObject("MenuRotation")).world = Obj("World", null, 0, 0, 0);
		// Each stat's text object takes the stat's name.
		foreach (string stat in new[] { "DamageRatio", "FiringRate", "Range", "BulletCountRatio", "MaxHP", "Accel" })
			Add<Character>(Add<GUIText>(new GameObject(stat)).gameObject);
		Add<Label>(Add<GUIText>(new GameObject("Notice")).gameObject);
	}

	static void Level()
	{
		// Centred at z 500 and 1200 long, the ground spans z -100 to 1100; its centre at y -0.5
		// with height 1 puts its top at y 0.
		GameObject ground = Obj("Ground", null, 0, -0.5f, 500);
		ground.layer = Terrain;
		ground.AddComponent<BoxCollider>().size = new Vector3(200, 1, 1200);

		GameObject car = Obj("Car", null, 0, 0, 0);
		// The turrets' RocketDamage finds the car by this tag.
		car.tag = "Player";
		car.AddComponent<Rigidbody>().mass = 1000;
		car.AddComponent<AudioSource>();
		VehicleControl control = Add<VehicleControl>(car);
		// No wheel mesh to measure here, so the wheels take the script's wheelRadius.
		control.AutomaticWheelRadius = false;
		control.wheelFR = Obj("WheelFR", car, 0.8f, 0.25f, 1.3f).transform;
		control.wheelFL = Obj("WheelFL", car, -0.8f, 0.25f, 1.3f).transform;
		control.wheelBR = Obj("WheelBR", car, 0.8f, 0.25f, -1.3f).transform;
		control.wheelBL = Obj("WheelBL", car, -0.8f, 0.25f, -1.3f).transform;
		GameObject body = Obj("Body", car, 0, 0.5f, 0);
		control.checkForActive1 = body;
		control.carSteer = Obj("CarSteer", body, 0, 0.6f, 0.4f).transform;
		control.brakeLights = new[] { Add<Light>(Obj("BrakeLightR", body, 0.6f, 0.2f, -2)), Add<Light>(Obj("BrakeLightL", body, -0.6f, 0.2f, -2)) };
		control.switchGear = Add<AudioSource>(Obj("GearChange", car, 0, 0, 0));
		control.brakeParticle = Prefab("BrakeSmoke");
		control.brakeParticle.AddComponent<ParticleEmitter>();

		// The gun: car 2's starts lowered, and GunUp raises it.
		GameObject gun = Obj("Gun", Obj("GunMount", body, 0, 1, 0), 0, Menu.car == 2 ? -0.3f : 0, 0);
		Add<GunUp>(gun).point = Obj("GunRest", car, 0, -1, 30);
		// 1024 is the layer of each turret's AimSphere.
		Add<ForwardRay>(gun).maskSphere = 1 << Spheres;
		GameObject muzzle = Obj("Muzzle", gun, 0, 0, 1);
		muzzle.AddComponent<AudioSource>();
		FireWeapon fire = Add<FireWeapon>(muzzle);
		fire.muzzleFlash = Obj("MuzzleFlash", muzzle, 0, 0, 0.3f);
		fire.muzzleFlash.AddComponent<Renderer>();
		fire.firingLight = Add<Light>(Obj("FiringLight", muzzle, 0, 0, 0.3f));
		fire.GunSmoke = Prefab("GunSmoke");
		fire.sparksPrefab = Prefab("Sparks");
		fire.dirtPrefab = Prefab("Dirt");
		fire.explosionPrefab = Prefab("Explosion");
		fire.hitDecal = Prefab("Decal");
		// These masks, 512 and 256, match the layers given to the turrets and the ground.
		fire.maskTurret = 1 << Turrets;
		fire.maskTerrain = 1 << Terrain;

		// This starts where VehicleCamera's first view puts it, 6 behind and 2.5 above the car at
		// the origin.
		GameObject cam = Obj("Camera", null, 0, 2.5f, -6);
		control.camera = Add<Camera>(cam);
		Add<VehicleCamera>(cam).target = car.transform;

		GameObject hud = new GameObject("HUD");
		Buttons buttons = Add<Buttons>(hud);
		buttons.accel = Pad("Accel", 0.92f, 0.2f);
		buttons.brake = Pad("Brake", 0.78f, 0.2f);
		buttons.shoot = Pad("Shoot", 0.92f, 0.5f);
		Add<Bullet>(hud);
		Add<Health>(hud);
		Add<Pause>(hud);
		// Wheel reads its x and y as percentages of the screen.
		Add<Wheel>(Obj("SteeringWheel", null, 5, 50, 0));
		Add<Speed>(Add<GUIText>(new GameObject("Speed")).gameObject);
		Add<BulletCount>(Add<GUIText>(new GameObject("BulletCount")).gameObject);
		Add<Timer>(Add<GUIText>(new GameObject("Timer")).gameObject);
		Add<Fail>(Add<GUIText>(new GameObject("Fail")).gameObject);
		Add<Win>(Add<GUIText>(Obj("Win", null, 0.5f, 0.75f, 0)).gameObject);

		// Turrets alternate sides every 100 units; with RocketDamage's default range of 60, their
		// reach overlaps.
		Turret(3, 50);
		Turret(-3, 150);
		Turret(3, 250);
		// Trigger boxes 40 wide across the track, one at z 120 and the finish at z 300.
		Trigger("Cont", 120);
		Trigger("Finish", 300);

		GameObject wreck = new GameObject("Wreck");
		Destroyed destroyed = Add<Destroyed>(wreck);
		destroyed.car = car;
		destroyed.destroyed = Obj("WreckModel", wreck, 0, 0, 0);
	}

	static void Turret(float x, float z)
	{
		GameObject turret = Obj("Turret", null, x, 1.5f, z);
		turret.tag = "Enemy";
		turret.layer = Turrets;
		turret.AddComponent<BoxCollider>().size = new Vector3(2, 3, 2);
		EnemyHealthGUI gui = Add<EnemyHealthGUI>(turret);
		gui.bottom = Obj("Bottom", turret, 0, 2, 0);
		gui.healthObject = Obj("HealthValue", turret, 0, 0, 0);
		gui.showObject = Obj("ShowValue", turret, 0, 0, 0);
		gui.sphere = Obj("AimSphere", turret, 0, 0, 0);
		gui.sphere.layer = Spheres;
		gui.sphere.AddComponent<SphereCollider>();
		gui.deathFX = Prefab("DeathFX");
		gui.deadPrefab = Prefab("DeadTurret");
		gui.scrapPrefab = Prefab("Scrap");
		Add<RocketDamage>(turret);
	}

	static void Trigger(string name, float z)
	{
		// A trigger reports the car passing through without blocking it.
		BoxCollider box = Obj(name, null, 0, 1, z).AddComponent<BoxCollider>();
		box.size = new Vector3(40, 4, 2);
		box.isTrigger = true;
	}

	// An on-screen button: a GUITexture 150 px square centred on a point given in fractions of the screen.
	static Button Pad(string name, float x, float y)
	{
		GameObject pad = Obj(name, null, x, y, 0);
		// On a 1280x720 screen, Accel at (0.92, 0.2) covers x 1103 to 1253 and y 69 to 219 from
		// the bottom.
		pad.AddComponent<GUITexture>().pixelInset = new Rect(-75, -75, 150, 150);
		return pad.AddComponent<Button>();
	}

	static GameObject Obj(string name, GameObject parent, float x, float y, float z)
	{
		GameObject go = new GameObject(name);
		// The parent is set before the position, so x, y and z are relative to the parent.
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	// An asset: kept out of the scene, only its clones play.
	static GameObject Prefab(string name)
	{
		GameObject prefab = new GameObject(name);
		// The GameObject constructor adds every new object to the scene, so it is taken out again
		// here.
		GameObject.scene.Remove(prefab);
		return prefab;
	}

	// Adds a component and fills its art and sound fields, as the engine's loader sets the serialized ones.
	static T Add<T>(GameObject go) where T : Component
	{
		T c = go.AddComponent<T>();
		// Private fields of base classes are not reached, and only fields of exactly these two
		// types are filled; any value already set is replaced.
		foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && (f.FieldType == typeof(Texture2D) || f.FieldType == typeof(AudioClip)))
			{
				Object art = (Object)Activator.CreateInstance(f.FieldType);
				// The asset takes the field's name, so Pause's resume texture shows up as "resume"
				// in the GUI calls that Show prints.
				art.name = f.Name;
				f.SetValue(c, art);
			}
		return c;
	}
}
