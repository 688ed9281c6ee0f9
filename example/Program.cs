/*
 * Runs the game's scripts without the engine. Main names the levels in build order, gives Build to
 * Engine and loads the level named on the command line, or else the first one. It then reads
 * console commands until input ends or a line reads "quit", and finally sends OnApplicationQuit to
 * the remaining objects. Command turns each line into frames, taps, touches, trigger contacts,
 * particle hits or a printed state. Build makes a level's objects with Make, which records each
 * one in made by name. Wire links script fields to those names and creates any name it lacks,
 * while Under and Hide need every name to be made already.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The start: does the engine's part. It makes the levels' objects as the saved scenes would, runs
/// frames, and passes on the taps, touches and contacts typed on its input.
/// </summary>
public class Program {

	/// <summary>
	/// Holds the objects of the current level by name, filled by Make. If one name is made twice,
	/// the entry is overwritten but both objects stay in the scene.
	/// </summary>
	static Dictionary<string, GameObject> made = new Dictionary<string, GameObject>();

	static void Main (string[] args) {
		Engine.levels = new[] { "MainMenu", "LevelSelection", "GamePlay", "MapSelection" };
		Engine.build = Build;
		// LoadLevel only records the index. The first Frame does the load, runs Build and then
		// runs one more frame of the new level. A name that is not among the levels gives -1,
		// which Load reports without building anything.
		Application.LoadLevel(args.Length > 0 ? args[0] : Engine.levels[0]);
		Engine.Frame();
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
			Command(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
		foreach (GameObject o in Engine.scene.ToList())
			o.SendMessage("OnApplicationQuit");
	}

	static void Command (string[] word) {
		if (word.Length == 0)
			return;
		// Searches the whole scene, so hidden objects are found too, unlike GameObject.Find. When
		// several objects share a name, the first one wins.
		GameObject target = Engine.scene.FirstOrDefault(o => word.Length > 1 && o.name == word[1]);
		// Find skips inactive objects, so a hidden truck makes trigger report "No object named
		// Truck".
		GameObject truck = GameObject.Find("Truck");
		// Only objects in the scene count, and the WaterSpray prefab is kept out of it, so this
		// finds a spawned copy or nothing.
		GameObject spray = Engine.scene.FirstOrDefault(o => o.GetComponent<FireStop>() != null);
		// Capitalises the third word so it matches the TouchPhase names and the OnTrigger methods:
		// "stay" becomes "Stay".
		string phase = word.Length > 2 ? char.ToUpper(word[2][0]) + word[2].Substring(1) : "";
		int count = 1;
		double seconds;
		if (word[0] == "wait" && word.Length > 1 && double.TryParse(word[1], out seconds)) {
			// One frame is 0.02 s. So wait 1 runs 50 frames, and wait 0.01 gives 0.5, which
			// Math.Round takes to 0, so no frame runs.
			for (long frames = (long)Math.Round(seconds / 0.02); frames > 0; frames--)
				Engine.Frame();
		} else if (!new[] { "tap", "touch", "trigger", "hit", "show" }.Contains(word[0]) || word.Length < 2)
			Console.WriteLine("Unknown command: " + string.Join(" ", word));
		else if (target == null || (word[0] == "trigger" && truck == null))
			Console.WriteLine("No object named " + (target == null ? word[1] : "Truck"));
		else if (word[0] == "tap") {
			// SendMessage does nothing on an object that is inactive in the hierarchy, so tapping
			// a hidden button has no effect.
			target.SendMessage("OnMouseDown");
			Engine.Frame();
		} else if (word[0] == "touch" && (phase == "Began" || phase == "Ended"))
			Engine.Frame(new Touch { position = new Vector2(target.transform.position.x, target.transform.position.y), phase = (TouchPhase)Enum.Parse(typeof(TouchPhase), phase) });
		else if (word[0] == "trigger" && (phase == "Enter" || phase == "Stay" || phase == "Exit") && (word.Length < 4 || int.TryParse(word[3], out count))) {
			for (int i = 0; i < count; i++) {
				// Each side gets the other's Collider, and a frame follows every round.
				Engine.Send(truck, "OnTrigger" + phase, target.GetComponent<Collider>());
				Engine.Send(target, "OnTrigger" + phase, truck.GetComponent<Collider>());
				Engine.Frame();
			}
		} else if (word[0] == "hit" && spray != null) {
			Engine.Send(spray, "OnParticleCollision", target);
			Engine.Frame();
		} else if (word[0] == "hit")
			Console.WriteLine("No water spray");
		else if (word[0] == "show") {
			TextMesh text = target.GetComponent<TextMesh>();
			Console.WriteLine(target.name + ": " + (target.activeInHierarchy ? "shown" : "hidden") + (target.transform.parent != null ? ", under " + target.transform.parent.name : "") + (text != null ? ", text \"" + text.text + "\"" : "") + ", position " + target.transform.position + ", scale " + target.transform.localScale);
		} else
			Console.WriteLine("Unknown command: " + string.Join(" ", word));
	}

	static void Build (string level) {
		made.Clear();
		if (level == "MainMenu") {
			Buttons("Play RateApp MoreApps");
			Wire(Make<MainMenuSelectionBehaviour>("MainMenu"), "PlayBtn=Play RateApp MoreApps LoadCamera");
			AudioSource music = Make<AudioSource>("Music");
			music.clip = new AudioClip { name = "Intro", length = 3 };
			music.gameObject.AddComponent<MainMenuAudioBehaviour>().otherClip = new AudioClip { name = "MenuLoop", length = 30 };
			music.Play();
			Make<UnityAdsSample>("UnityAds");
			Hide("LoadCamera");
		} else if (level == "LevelSelection") {
			Buttons("Back " + Names("Level", 1, 10, " "));
			// Gives levels Level1 to Level10 and locks Lock2 to Lock11, ten of each.
			Wire(Make<LevelSelectionBehaviour>("LevelSelection"), "levels=" + Names("Level", 1, 10, ",") + " locks=" + Names("Lock", 2, 11, ",") + " backButton=Back LoadCamera");
			Hide("LoadCamera");
		} else if (level == "GamePlay") {
			GamePlayBehaviour play = Make<GamePlayBehaviour>("GamePlay");
			CarCollisionBehaviourScript truck = Make<CarCollisionBehaviourScript>("Truck");
			truck.gameObject.AddComponent<Collider>();
			truck.gameObject.AddComponent<Rigidbody>();
			string[] zones = { "Pick", "Mid", "Drop" };
			foreach (string zone in zones) {
				CollisionDetection detection = Make<CollisionDetection>(zone == "Pick" ? "PickPoint1" : zone + "Point");
				detection.gameObject.AddComponent<Collider>();
				detection.collidername = zone;
				detection.missionDone = new Sprite { name = "MissionDone" };
			}
			LevelHandler handler = Make<LevelHandler>("Level");
			Lightmanagescript siren = Make<Lightmanagescript>("Siren");
			Buttons("Pause Camera ResumeGP RestartGP RestartGO RestartGC ContinueGC MainmenuGP MainmenuGO MainmenuGC");
			Make<Collider>("PickPoint2");
			Make<Collider>("Cube");
			// A touch command on the fire button lands at (900, 60), which is the point where
			// Raycast finds this collider.
			Make<Collider>("FireBtn").transform.position = new Vector3(900, 60, 0);
			Make<Camera>("HudCamera");
			Make<TextMesh>("Timer");
			Make<ParticleEmitter>("Fire").maxEmission = 2;
			Make("Object001");
			Make("FinalPos").transform.position = new Vector3(40, 0, 60);
			Make("WaterPoint").transform.position = new Vector3(40, 3, 62);
			for (int i = 1; i <= 4; i++)
				Make<SpriteRenderer>("Point" + i);
			// The prefab is kept out of the scene but is entered in made, so Wire can hand it to
			// the truck's prefab field.
			made["WaterSpray"] = Engine.Prefab("WaterSpray");
			made["WaterSpray"].AddComponent<FireStop>();
			// Names that have not been made yet, such as Bar or InnerCamera, are created as empty
			// objects here. Under and Hide below rely on that.
			Wire(truck, "PickPoint1 PickPoint2 HudCamera prefab=WaterSpray WaterPoint FinalPosOBj=FinalPos Bar YellowBar inCamera=InnerCamera outCamera=OuterCamera FireCamera EasyTouch Joystick RacePedal BrakePedal cameraBtn=Camera GearBox Steering FireBtn CollisionAudio");
			foreach (string zone in zones)
				Wire(made[zone == "Pick" ? "PickPoint1" : zone + "Point"].GetComponent<CollisionDetection>(), "PickPoint1 PickPoint2 MidPoint DropPoint Vehicle=Truck point=Point1,Point2,Point3,Point4 PickToast MidToast DropToast RefillToast UnloadToast TimerText=Timer GameComplete=GameCompletePopUp GameOver=GameOverPopup Bar=ZoneBar yellowBar=ZoneYellowBar inCamera=InnerCamera outCamera=OuterCamera FireCamera");
			Wire(handler, "Vehicle=Truck pick_point=PickPoint1 mid_point=MidPoint drop_point=DropPoint");
			Wire(play, "PauseButton=Pause CameraButton=Camera ResumeGPButton=ResumeGP RestartGPButton=RestartGP RestartGOButton=RestartGO RestartGCButton=RestartGC ContinueGCButton=ContinueGC MainmenuGPButton=MainmenuGP MainmenuGOButton=MainmenuGO MainmenuGCButton=MainmenuGC innerCamera=InnerCamera outerCamera=OuterCamera Gamepuaseoption=PausePopup GameCompletePopUp GameOverPopup LoadCamera BrakePedal RacePedal GearBox Steering EasyTouch Joystick TimerObject=Timer TimerBG");
			Wire(siren, "Light1 Light2");
			Under("PausePopup", "ResumeGP RestartGP MainmenuGP");
			Under("GameOverPopup", "RestartGO MainmenuGO");
			Under("GameCompletePopUp", "RestartGC ContinueGC MainmenuGC");
			Under("TimerBG", "Timer");
			Under("Bar", "YellowBar");
			Under("ZoneBar", "ZoneYellowBar");
			// Hiding comes last, so every name listed here already exists in made.
			Hide("PickPoint2 MidPoint DropPoint Bar ZoneBar InnerCamera FireCamera EasyTouch Joystick FireBtn CollisionAudio PickToast MidToast DropToast RefillToast UnloadToast Timer PausePopup GameCompletePopUp GameOverPopup LoadCamera");
		} else if (level == "MapSelection") {
			Buttons("Back " + Names("Map", 1, 4, " "));
			Make<TextMesh>("Coin");
			Wire(Make<MapSelectionBehaviour>("MapSelection"), "levels=" + Names("Map", 1, 4, ",") + " locks=" + Names("MapLock", 2, 4, ",") + " Back LoadCamera Coin");
			Hide("LoadCamera " + Names("Map", 1, 4, " "));
		}
	}

	static GameObject Make (string name) {
		return made[name] = new GameObject(name);
	}

	static T Make<T> (string name) where T : Component, new() {
		return Make(name).AddComponent<T>();
	}

	static void Buttons (string names) {
		foreach (string name in names.Split(' '))
			Make<DialogButton>(name);
	}

	static string Names (string prefix, int first, int last, string separator) {
		// Both ends are included: ("Lock", 2, 11, ",") gives Lock2,Lock3,…,Lock11, which is ten
		// names. A last one below first gives an empty string, and anything lower throws in
		// Enumerable.Range.
		return string.Join(separator, Enumerable.Range(first, last - first + 1).Select(i => prefix + i));
	}

	/// <summary>Sets each named field of the script to the object of that name, or to the one after "=".</summary>
	static void Wire (Component script, string fields) {
		foreach (string pair in fields.Split(' ')) {
			// The lookup ignores case. A name that matches no public field leaves field null, and
			// the next line throws.
			FieldInfo field = script.GetType().GetField(pair.Split('=')[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
			Type type = field.FieldType.IsArray ? field.FieldType.GetElementType() : field.FieldType;
			// Without "=", the whole pair is both the field name and the object name. Commas list
			// the objects for an array field, as in point=Point1,Point2,Point3,Point4.
			string[] names = pair.Split('=').Last().Split(',');
			Array values = Array.CreateInstance(type, names.Length);
			for (int i = 0; i < names.Length; i++) {
				GameObject o = made.ContainsKey(names[i]) ? made[names[i]] : Make(names[i]);
				// A GameObject field gets the object itself. Any other type gets that type's first
				// component, or null when the object has none.
				values.SetValue(type == typeof(GameObject) ? o : (object)o.GetComponent(type), i);
			}
			field.SetValue(script, field.FieldType.IsArray ? values : values.GetValue(0));
		}
	}

	static void Under (string parent, string children) {
		foreach (string name in children.Split(' '))
			made[name].transform.parent = made[parent].transform;
	}

	static void Hide (string names) {
		foreach (string name in names.Split(' '))
			made[name].SetActive(false);
	}
}
