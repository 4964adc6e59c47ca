// The host's part, as the engine would do it: builds GameScene in code on the engine stand-in,
// runs its frames and takes the player's taps as typed commands, one a line on standard input.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Program {
	
	/// <summary>
	/// Every object Make created for the current build, in creation order; BuildGameScene replaces
	/// it on each load and Look reads it.
	/// </summary>
	static List<GameObject> scene;
	/// <summary>
	/// The levelScreen behaviour of the latest build, through which Look and the wheel and leave
	/// commands reach the car.
	/// </summary>
	static NewBehaviourScript1 screen;

	static void Main()
	{
		Engine.AddScene("GameScene", BuildGameScene);
		// The builder runs only at the end of a frame that follows a load request, so this first
		// load is what creates the scene.
		Run("load");
		string line;
		while ((line = Console.ReadLine()) != null)
			Run(line);
	}

	/// <summary>
	/// An object set active under an inactive parent still stays out of Find and Look until that
	/// parent is shown.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		var o = new GameObject(name);
		if (parent != null)
			o.transform.parent = parent.transform;
		o.SetActive(active);
		scene.Add(o);
		return o;
	}

	static void BuildGameScene()
	{
		scene = new List<GameObject>();
		var car = Make("car");
		car.AddComponent<Rigidbody>().isKinematic = true;
		car.AddComponent<CarControllerV2>();
		car.AddComponent<Collider>();
		Make("frontCam_2", car);
		var main = Make("mainScreen");
		var start = Make("_GameStart").AddComponent<GameStartScript>();
		start._char = Make("_char", null, false);
		start._mainScreenComponant = main;
		start._carObject = car;
		var spot = Make("parkingSpot");
		var truck = Make("truck");
		for (int i = 1; i <= 4; i++)
		{
			var area = Make("wl" + i).AddComponent<ParkCollider>();
			area._parkObject = spot;
			area._truck = truck;
		}
		Make("backCam");
		Make("AdmobVNTISObject").AddComponent<AdmobVNTIS>();
		var s = screen = Make("levelScreen").AddComponent<NewBehaviourScript1>();
		s.car = car;
		s.mainScreenPanel = main;
		s._timerTxt = Make("_timerTxt", main).AddComponent<UILabel>();
		s._currentLvl = Make("_currentLvl", main).AddComponent<UILabel>();
		s.pauseBtn = Make("PauseBtn", main);
		s.PlayBtn = Make("PlayBtn", main, false);
		s.cameraBtn = Make("cameraBtn", main);
		s.soundoffBtn = Make("SoundOff", main);
		s.soundonBtn = Make("SoundOn", main);
		// MoreGBtn is made three times and mainmenuBtn twice; Find returns the first active one in
		// creation order, so a tap hits the mainScreen copy while that panel is shown.
		s.MoreGames = Make("MoreGBtn", main);
		s.Restart = Make("reset", main);
		s.mainmenu2 = Make("mainmenuBtn", main);
		s.moreGamePause = Make("MoreGBtn", main);
		s.img = Make("img", main);
		s.img.AddComponent<UITexture>();
		s.stearing = Make("stearing", main);
		s.brk = Make("brk", main);
		var over = s.GameOverPanel = Make("GameOverPanel", null, false);
		s._levelText = Make("_levelText", over).AddComponent<UILabel>();
		s.finishPanel = Make("finishPanel", over, false);
		s.crashPanel = Make("crashPanel", over, false);
		s.NextBtn = Make("nextBtn", over, false);
		s.ReloadBtn = Make("reloadBtn", over, false);
		s.MainMenuBtn = Make("mainmenuBtn", over);
		s.moreGamesBtn2 = Make("MoreGBtn", over);
		s.musicBg = Make("musicBg");
		s.musicBg.AddComponent<AudioSource>();
		s.gameOver = Make("gameOver");
		s.gameOver.AddComponent<AudioSource>().enabled = false;
		// Nine inactive objects, level1 at index 0 through level9 at index 8.
		s.levelObj = Enumerable.Range(1, 9).Select(n => Make("level" + n, null, false)).ToArray();
	}

	static void Run(string line)
	{
		// The appended empty word keeps words[1] in range for one-word commands such as look or
		// win.
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).Append("").ToArray();
		// Find returns only objects active with all their parents, so a tap on a hidden button
		// finds nothing and the when guards send it to default.
		var target = GameObject.Find(words[1]);
		switch (words[0])
		{
		case "tap" when target != null:
			// As NGUI's touch calls it.
			UIEventListener.Get(target).onClick?.Invoke(target);
			break;
		case "wheel" when target != null:
			// As physics calls it while a wheel of the car stays in the area.
			target.SendMessage("OnTriggerStay", screen.car.GetComponent<Collider>());
			break;
		case "leave" when target != null:
			// As physics calls it when the wheel leaves the area.
			target.SendMessage("OnTriggerExit", screen.car.GetComponent<Collider>());
			break;
		case "wait":
			// Fixed steps of 0.02 seconds: wait 2.4 gives 120 frames, wait 0.02 gives one; game
			// time moves by the step times timeScale, so at timeScale 0 frames still run but game
			// time stands.
			for (int n = (int)Math.Round(float.Parse(words[1]) / 0.02f); n > 0; n--)
				Engine.Frame(0.02f);
			break;
		case "pref":
			PlayerPrefs.SetInt(words[1], int.Parse(words[2]));
			break;
		case "level":
			GameConstant.levelNo = int.Parse(words[1]);
			break;
		case "win":
			GameConstant.winner = true;
			break;
		case "gravity":
			GameStartScript._count = 2;
			break;
		case "load":
			Application.LoadLevel("GameScene");
			// This frame still runs the old behaviours and then builds the new objects, which get
			// Awake and Start only on the next frame.
			Engine.Frame(0.02f);
			break;
		case "look":
			Look();
			break;
		default:
			Console.WriteLine("not done: '" + line + "' is no command, or names nothing active");
			break;
		}
	}

	static void Look()
	{
		Console.WriteLine("active: " + string.Join(" ", scene.Where(o => o.activeInHierarchy).Select(o => o.name)));
		foreach (var o in scene.Where(o => o.GetComponent<UILabel>() != null))
			Console.WriteLine(o.name + ": " + o.GetComponent<UILabel>().text);
		// brk prints through Vector3.ToString, as (96.3, 3.4, 92), and texture is True once img's
		// UITexture holds a texture.
		var car = screen.car;
		Console.WriteLine("timeScale " + Time.timeScale + ", volume " + AudioListener.volume
			+ ", kinematic " + car.GetComponent<Rigidbody>().isKinematic
			+ ", CarControllerV2 " + car.GetComponent<CarControllerV2>().enabled
			+ ", musicBg " + screen.musicBg.GetComponent<AudioSource>().enabled
			+ ", gameOver " + screen.gameOver.GetComponent<AudioSource>().enabled
			+ ", brk " + screen.brk.transform.localPosition
			+ ", texture " + (screen.img.GetComponent<UITexture>().mainTexture != null)
			+ ", levelNo " + GameConstant.levelNo + ", level " + PlayerPrefs.GetInt("level"));
	}
}
