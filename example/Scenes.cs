/*
 * Builds the objects of a scene when PlayerLoop asks for it through Build. Each build starts with
 * a camera at z -10 carrying a MouseAction, which controllers, TouchLook and gun behaviours share.
 * One switch case then adds that scene's buttons, texts and scripts. Buttons are 8 by 4 boxes
 * found by their names, so Game can aim at them. Gun models are filled by reflection: when a class
 * named after the gun plus Behaviour exists, its public fields are set by type. gunModels keeps
 * the last build's models for Game to print.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds the objects of each scene that the scripts load, with the fields that their code reads
/// filled as a scene would fill them. Art is blank: objects are boxes, texts and named clips.
/// </summary>
public class Scenes {

	// The 20 gun buttons: the first page, then the second.
	public static readonly string[] GunNames = {
		"A91", "DAO12", "EBR", "L85A2", "M16", "PP19", "RPG", "SCARL", "SPAS12", "SVD",
		"ACWR", "AK74M", "ASVAL", "M4A1", "M9", "M60E4", "M107", "MP443", "P90", "SCARH"
	};

	// The gun models of the scene last built.
	public readonly List<GameObject> gunModels = new List<GameObject>();

	/// <summary>
	/// The MouseAction of the scene being built; the helpers read it, so Build sets it before the
	/// switch.
	/// </summary>
	MouseAction cam;

	public void Build (string name) {
		// Models of the previous scene are dropped, so a scene without guns leaves the list empty.
		gunModels.Clear();
		GameObject camera = new GameObject("Main Camera");
		// At z -10 the camera's rays, which run along +z, reach the boxes at z 0.
		camera.transform.position = new Vector3(0, 0, -10);
		camera.AddComponent<Camera>();
		cam = camera.AddComponent<MouseAction>();
		switch (name) {
		case "MenuScene":
			Controller();
			Button("Select Gun", 0, 10, null);
			Button("Exit", 0, -10, null);
			new GameObject("StartAppBackPlugin").AddComponent<StartAppBackPlugin>();
			break;
		case "LoadingScene":
			new GameObject("Loading").AddComponent<LoadingScript>();
			break;
		case "GunScene":
			GunScene();
			break;
		case "GunPlayScene":
			GunPlayScene();
			break;
		case "FiringRange":
			FiringRange();
			break;
		case "GameOverScene":
			Controller();
			Button("BackToMenuButton", 0, -20, null);
			new GameObject("Ads").AddComponent<AdsScript>();
			break;
		default:
			// An unknown name throws, and no scene is built.
			throw new ArgumentException("no scene named " + name);
		}
	}

	/// <summary>
	/// Every GameController gets Score and Best texts; GunPlayScene hides them.
	/// </summary>
	GameController Controller () {
		GameController controller = new GameObject("GameController").AddComponent<GameController>();
		controller.Cam = cam;
		controller.score = Text("Score", 0, 30);
		controller.bestScore = Text("Best", 0, 26);
		return controller;
	}

	void GunScene () {
		GameController controller = Controller();
		controller.GunModel1 = new GameObject("GunModel1");
		controller.GunModel2 = new GameObject("GunModel2");
		controller.GunModel2.SetActive(false);
		for (int i = 0; i < GunNames.Length; i++) {
			// The first ten go on GunModel1 and the rest on GunModel2. Each page has two rows of
			// five: x = (i % 5) * 10 - 20 and y = (i % 10) / 5 * -6, so i = 17 (M60E4) gets x = 2
			// * 10 - 20 = 0 and y = 1 * -6 = -6.
			GameObject page = i < 10 ? controller.GunModel1 : controller.GunModel2;
			Button(GunNames[i], (i % 5) * 10 - 20, (i % 10) / 5 * -6, page.transform);
		}
		// Both page buttons sit at the same place, but only the one on the active page is active
		// in the hierarchy and so can be hit by a ray.
		Button("SwitchPageToGuns2Button", 30, 0, controller.GunModel1.transform);
		Button("SwitchPageToGuns1Button", 30, 0, controller.GunModel2.transform);
		Button("BackToMenuButton", -10, -20, null);
		Button("GunFiringButton", 10, -20, null);
	}

	void GunPlayScene () {
		GameController controller = Controller();
		controller.score.gameObject.SetActive(false);
		controller.bestScore.gameObject.SetActive(false);
		controller.gunBackButton = Button("GunBackButton", -30, -20, null);
		// A 30 by 10 box around the origin is what drag aims at; it carries TouchLook and
		// PlayerController, and the gun models are its children.
		GameObject area = Button("Gun", 0, 0, null);
		area.GetComponent<BoxCollider>().size = new Vector3(30, 10, 1);
		area.AddComponent<TouchLook>().Cam = cam;
		area.AddComponent<PlayerController>();
		GunScript gunScript = new GameObject("GunScript").AddComponent<GunScript>();
		gunScript.gameController = controller;
		// One inactive bullet prefab is shared by all models.
		GameObject bullet = Bullet();
		foreach (string gun in GunNames) {
			GameObject model = Gun(gun, bullet, area.transform);
			model.SetActive(false);
			// Each model starts hidden and goes into the GunScript field named after it, except
			// L85A2, which goes into the field L85E2.
			typeof(GunScript).GetField(gun == "L85A2" ? "L85E2" : gun).SetValue(gunScript, model);
		}
		GunButtons();
	}

	void FiringRange () {
		GameObject range = new GameObject("FiringRange");
		range.transform.position = new Vector3(27, 0, 0);
		// A trigger 6 wide, from x 24 to 30, on the object that also carries the controller's
		// AudioSource.
		BoxCollider line = range.AddComponent<BoxCollider>();
		line.isTrigger = true;
		line.size = new Vector3(6, 20, 20);
		range.AddComponent<AudioSource>();
		FiringRangeController controller = range.AddComponent<FiringRangeController>();
		controller.Cam = cam;
		controller.hornSound = new AudioClip { name = "hornSound" };
		controller.GunStartButton = Button("GunStartButton", 0, -20, null);
		controller.startingText = Text("StartingText", 0, 30).gameObject;
		controller.startingText.GetComponent<TextMesh>().text = "Get ready";
		controller.startingText.SetActive(false);
		controller.meshScore = Text("ScoreText", 0, 30);
		controller.scoreText = controller.meshScore.gameObject;
		controller.scoreText.SetActive(false);
		controller.target = new GameObject("Target");
		// The tag is kept by clones, since Clone copies it.
		controller.target.tag = "Target";
		controller.target.AddComponent<TargetBehaviour>();
		BoxCollider body = controller.target.AddComponent<BoxCollider>();
		body.isTrigger = true;
		body.size = new Vector3(2, 10, 10);
		controller.target.SetActive(false);
		Transform[] spawns = new Transform[5];
		for (int i = 0; i < spawns.Length; i++) {
			spawns[i] = new GameObject("SpawnLocation" + (i + 1)).transform;
			// Five spawn points at x 200, with z at -4, -2, 0, 2 and 4.
			spawns[i].position = new Vector3(200, 0, i * 2 - 4);
		}
		controller.spawnLocation1 = spawns[0];
		controller.spawnLocation2 = spawns[1];
		controller.spawnLocation3 = spawns[2];
		controller.spawnLocation4 = spawns[3];
		controller.spawnLocation5 = spawns[4];
		// Only an M4A1 model is made here; it has no parent and stays active.
		Gun("M4A1", Bullet(), null);
		GunButtons();
	}

	void GunButtons () {
		Button("GunFireButton", 30, -20, null);
		Button("GunAimButton", 20, -20, null);
		Button("GunReloadButton", 10, -20, null);
	}

	// A prefab: inactive, cloned by Instantiate.
	GameObject Bullet () {
		GameObject bullet = new GameObject("Bullet");
		bullet.AddComponent<BulletBehaviour>();
		// As long as a frame's flight, so that it meets what it passes.
		bullet.AddComponent<BoxCollider>().size = new Vector3(36, 1, 1);
		// An inactive prefab gets no Update and no hits; Instantiate activates its copies.
		bullet.SetActive(false);
		return bullet;
	}

	// A gun model; one that has a behaviour gets it with its sound, animation, particles, ammo
	// text and barrel, each named after the field that reads it.
	GameObject Gun (string name, GameObject bullet, Transform parent) {
		GameObject model = new GameObject(name);
		model.transform.parent = parent;
		gunModels.Add(model);
		// The behaviour class is looked up in GunScript's assembly, with L85A2 using L85Behaviour.
		// When there is no such class, the model stays bare.
		Type type = typeof(GunScript).Assembly.GetType(name == "L85A2" ? "L85Behaviour" : name + "Behaviour");
		if (type == null) {
			return model;
		}
		model.AddComponent<AudioSource>();
		model.AddComponent<Animation>();
		Component behaviour = model.AddComponent(type);
		// Only public fields are filled; fields of other types are left as they are.
		foreach (FieldInfo field in type.GetFields()) {
			if (field.FieldType == typeof(MouseAction)) {
				field.SetValue(behaviour, cam);
			} else if (field.FieldType == typeof(AudioClip)) {
				field.SetValue(behaviour, new AudioClip { name = field.Name });
			} else if (field.FieldType == typeof(Animation)) {
				field.SetValue(behaviour, model.GetComponent<Animation>());
			} else if (field.FieldType == typeof(ParticleSystem)) {
				field.SetValue(behaviour, Part(field.Name, model).AddComponent<ParticleSystem>());
			} else if (field.FieldType == typeof(TextMesh)) {
				field.SetValue(behaviour, Part(field.Name, model).AddComponent<TextMesh>());
			} else if (field.FieldType == typeof(GameObject)) {
				// Every GameObject field gets the bullet prefab.
				field.SetValue(behaviour, bullet);
			} else if (field.FieldType == typeof(Transform)) {
				// Turned so that bullets, which fly along their own -x, fly towards +x.
				Transform barrel = Part(field.Name, model).transform;
				// Transform positions are world positions and do not follow the parent, so the
				// barrel is at x 5 wherever the model is.
				barrel.position = new Vector3(5, 0, 0);
				barrel.rotation = Quaternion.Euler(0, 180, 0);
				field.SetValue(behaviour, barrel);
			}
		}
		return model;
	}

	/// <summary>
	/// A child object named after the field that will hold it.
	/// </summary>
	static GameObject Part (string name, GameObject model) {
		GameObject part = new GameObject(name);
		part.transform.parent = model.transform;
		return part;
	}

	static GameObject Button (string name, float x, float y, Transform parent) {
		GameObject button = new GameObject(name);
		button.transform.position = new Vector3(x, y, 0);
		// Positions are world positions, so the parent only decides whether the button is active.
		button.transform.parent = parent;
		button.AddComponent<BoxCollider>().size = new Vector3(8, 4, 1);
		return button;
	}

	/// <summary>
	/// Texts get no collider, so they never block a ray.
	/// </summary>
	static TextMesh Text (string name, float x, float y) {
		GameObject text = new GameObject(name);
		text.transform.position = new Vector3(x, y, 0);
		return text.AddComponent<TextMesh>();
	}
}
