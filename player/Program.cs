// The start: does the engine's part. Builds each scene's objects as the editor would wire them, runs the frame loop
// and passes the typed input to the scripts.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Sdkbox;

public static class Program
{
	/// <summary>
	/// Each object joins the global object list at once. One with no parent is a scene root, which
	/// the next LoadScene destroys unless it is kept. GameObject.Find skips an inactive object and
	/// all its children.
	/// </summary>
	static GameObject make (string name, bool active = true, GameObject parent = null)
	{
		var obj = new GameObject (name);
		obj.SetActive (active);
		obj.transform.parent = parent?.transform;
		return obj;
	}

	/// <summary>
	/// The AudioSource goes on first, so it is already on the object when AddComponent runs
	/// BgSoundController's Awake.
	/// </summary>
	static void music ()
	{
		var obj = make ("BgSoundController");
		obj.AddComponent<AudioSource> ();
		obj.AddComponent<BgSoundController> ();
	}

	static void levelSelection ()
	{
		music ();
		// AddComponent runs Awake before any field below is set; Start waits for the first frame,
		// when all of them are wired.
		var ls = make ("LevelSelection").AddComponent<LevelSelection> ();
		ls.btnSound = make ("btnSound").AddComponent<AudioSource> ();
		ls.locks = Enumerable.Range (1, 15).Select (i => make ("lock" + i)).ToArray ();
		ls.loading = make ("loading", false);
		ls.levelLockedPanel = make ("levelLockedPanel", false);
		ls.storePanel = make ("storePanel", false);
		ls.selectBtn = make ("selectBtn");
		// The success callback is bound straight to this scene's LevelSelection instance rather
		// than sent as a message.
		make ("IAP").AddComponent<IAP> ().onSuccess = ls.onSuccess;
	}

	static GameObject vehicle (string name, bool active)
	{
		var body = make (name, active);
		body.AddComponent<Rigidbody> ();
		// A child collider is active only while its vehicle is, so the first active Collider that
		// the enter command passes is the shown vehicle's.
		var collider = make (name + "Collider", true, body);
		collider.tag = "Player";
		collider.AddComponent<Collider> ();
		return body;
	}

	static GameObject level (GamePlayManager gpm, int number)
	{
		// Every level has children named drop, pickup and agent. Find returns only objects active
		// in hierarchy, so these names resolve to the level whose root is shown.
		var level = make ("level" + number, false);
		var drop = make ("drop", false, level);
		drop.tag = "last";
		drop.AddComponent<DestinationPoint> ().gpm = gpm;
		var pickup = make ("pickup", true, level);
		pickup.tag = "Start";
		var pickupPoint = pickup.AddComponent<DestinationPoint> ();
		pickupPoint.gpm = gpm;
		pickupPoint.objHide = make ("agent", true, level);
		pickupPoint.nextDestination = drop;
		return level;
	}

	static void gamePlay ()
	{
		music ();
		var gpm = make ("GamePlayManager").AddComponent<GamePlayManager> ();
		// Steering-wheel control starts on, matching the ButtonBtn sprite that is set on
		// changeControlsBtn below.
		gpm.playerCar = vehicle ("playerCar", true);
		gpm.playerCar.AddComponent<RCCCarControllerV2> ().steeringWheelControl = true;
		gpm.mainCam = make ("mainCam");
		gpm.carControls = make ("carControls");
		gpm.playerHeli = vehicle ("playerHeli", false);
		gpm.heliCam = make ("heliCam", false);
		gpm.heliControls = make ("heliControls", false);
		gpm.mainCanvas = make ("mainCanvas", false);
		gpm.handbrake = make ("handbrake");
		gpm.siren = make ("siren");
		gpm.pausePanel = make ("pausePanel", false);
		gpm.levelFailPanel = make ("levelFailPanel", false);
		gpm.levelCompletePanel = make ("levelCompletePanel", false);
		gpm.rateUsPanel = make ("rateUsPanel", false);
		gpm.confirmPanel = make ("confirmPanel", false);
		gpm.nextBtn = make ("nextBtn");
		gpm.steeringBtn = new Sprite { name = "steeringBtn" };
		gpm.ButtonBtn = new Sprite { name = "ButtonBtn" };
		gpm.changeControlsBtn = make ("changeControlsBtn");
		gpm.changeControlsBtn.AddComponent<Image> ().sprite = gpm.ButtonBtn;
		gpm.rewardText = make ("rewardText").AddComponent<Text> ();
		gpm.lm = make ("LevelManager").AddComponent<LevelManager> ();
		gpm.lm.gpm = gpm;
		gpm.lm.levels = Enumerable.Range (1, 15).Select (i => level (gpm, i)).ToArray ();
		gpm.dialogScript = make ("DialogScript").AddComponent<DialogScript> ();
		gpm.dialogScript.gpm = gpm;
		gpm.dialogScript.target = make ("target");
		gpm.dialogScript.backTarget = make ("backTarget");
		gpm.dialogScript.dialogText = make ("dialogText", true, gpm.dialogScript.gameObject).AddComponent<Text> ();
		// Its Awake subscribes to the shared rewarded-video instance. Its OnDestroy, run when
		// LoadScene destroys this scene, unsubscribes again.
		make ("RewardedVideo").AddComponent<RewardedVideo> ().gpm = gpm;
	}

	public static void Start ()
	{
		// LoadScene looks builders up by name, so every scene is registered before the first load.
		SceneManager.builders ["MainMenu"] = music;
		SceneManager.builders ["VehicleSelection"] = music;
		SceneManager.builders ["LevelSelection"] = levelSelection;
		SceneManager.builders ["GamePlay"] = gamePlay;
		Analytics.init ();
		TsAdsManager.InitializeAdmobInterstitial ();
		SceneManager.LoadScene ("LevelSelection");
		Time.Run (0);
	}

	// One typed command, then the frames that follow.
	public static void Command (string line)
	{
		// A line splits into at most three parts: "a b c d" gives a, b and "c d".
		var words = line.Split (' ', 3, StringSplitOptions.RemoveEmptyEntries);
		var target = words.Length > 1 ? GameObject.Find (words [1]) : null;
		// "wait 1.5" runs 15 frames and returns before the closing frame; "wait 0" still runs one
		// frame.
		if (words.Length == 2 && words [0] == "wait" && float.TryParse (words [1], out var seconds)) {
			Time.Run (seconds);
			return;
		}
		// After load, enter and show, a line is a message to the active object named by its first
		// word. Word three is parsed as int, then as bool, else kept as text: "LevelSelection
		// toggleLockPanel false" sends false.
		if (words.Length == 2 && words [0] == "load")
			SceneManager.LoadScene (words [1]);
		else if (words.Length == 2 && words [0] == "enter" && target != null)
			target.SendMessage ("OnTriggerEnter", UnityEngine.Object.FindObjectOfType (typeof (Collider)));
		else if (line.Trim () == "show")
			foreach (GameObject obj in UnityEngine.Object.FindObjectsOfType (typeof (GameObject)))
				Console.WriteLine (obj.name + (obj.GetComponent<Text> () is Text text ? ": " + text.text : ""));
		else if (words.Length >= 2 && GameObject.Find (words [0]) is GameObject clicked)
			clicked.SendMessage (words [1], words.Length < 3 ? null : int.TryParse (words [2], out var number) ? number : bool.TryParse (words [2], out var flag) ? flag : words [2]);
		else
			Console.WriteLine ("Unknown object or command: " + line);
		// Each command ends with one frame, so pending Start calls, Update and any Invoke now due
		// all run.
		Time.Run (0);
	}

	static void Main ()
	{
		Start ();
		string line;
		// Reading stops at the end of input or at a line reading quit.
		while ((line = Console.ReadLine ()) != null && line.Trim () != "quit")
			Command (line);
		Application.Quit ();
	}
}
