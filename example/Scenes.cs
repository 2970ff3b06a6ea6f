// The engine's part of the start: builds each scene's objects as its scene file would hold them,
// named as the scripts look them up, with the scripts on them and their public fields wired.
using GoogleMobileAds;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {
	public static void Register() {
		// The array order is the build order: LoadLevel(int) indexes it and
		// Application.loadedLevel is a name's position in it, so MainMenu is 0 and Level1 is 3.
		Engine.scenes = new[] { "MainMenu", "Bus Selection", "Level Selection", "Level1", "Level2", "Level3", "Level4", "Level5", "Level6", "Level7", "Level8", "Level9", "Level10" };
		// Engine.Frame calls this with the pending scene's name after clearing the old scene's
		// objects.
		Engine.build = Build;
	}

	/// <summary>
	/// The new object registers itself in Engine.objects and carries only its Transform and this
	/// one component.
	/// </summary>
	static T Add<T>(string name) where T : Component, new() {
		return new GameObject(name).AddComponent<T>();
	}

	/// <summary>
	/// The object starts inactive, so GameObject.Find, FindObjectOfType and the frame loop skip it
	/// until a script activates it.
	/// </summary>
	static GameObject Hidden(string name) {
		GameObject o = new GameObject(name);
		o.SetActive(false);
		return o;
	}

	/// <summary>
	/// Markers lie at height 0; the six bus markers form two rows of three, 20 apart on x and z.
	/// </summary>
	static Transform Marker(string name, float x, float z) {
		Transform t = new GameObject(name).transform;
		t.position = new Vector3(x, 0, z);
		return t;
	}

	static void Build(string scene) {
		// Every scene, menus and levels alike, gets the ad object first.
		Add<GoogleMobileAdsDemoScript>("GoogleAds");
		if (scene == "MainMenu") {
			Add<MainMenuScript>("MainMenu");
			new GameObject("RateUsDialogue");
			new GameObject("ExitDialogue");
			new GameObject("setting");
			new GameObject("Back");
			Add<Text>("Totalcash");
			Add<Image>("SteeringOption");
			Add<Image>("On");
			// The music is started while building, so it reports playing from the first frame.
			Add<AudioSource>("MMSound").Play();
			SettingButtonHandler settings = Add<SettingButtonHandler>("Settings");
			settings.SettingMenu = new GameObject("SettingMenu");
			settings.Graphics = Add<Image>("GraphicsOption");
			settings.Matrics = Add<Image>("MatricsOption");
		} else if (scene == "Bus Selection") {
			MoveCamera camera = Add<MoveCamera>("Main Camera");
			camera.speed = 0.2f;
			camera.startMarker = Marker("Bus1", 0, 0);
			camera.endMarker1 = Marker("Bus2", 20, 0);
			camera.endMarker2 = Marker("Bus3", 40, 0);
			camera.endMarker3 = Marker("Bus4", 0, 20);
			camera.endMarker4 = Marker("Bus5", 20, 20);
			camera.endMarker5 = Marker("Bus6", 40, 20);
			Add<BusSelectionScript>("BusSelection");
		} else if (scene == "Level Selection") {
			LevelSelectionScript selection = Add<LevelSelectionScript>("LevelSelection");
			selection.locks = new GameObject[10];
			for (int i = 0; i < 10; i++) {
				// locks[i] is named Lock(i + 1), so index 0 is Lock1.
				selection.locks[i] = new GameObject("Lock" + (i + 1));
			}
			selection.PleaseWait = Hidden("PleaseWait");
			Add<Image>("Loading").enabled = false;
		} else {
			// Only names in Engine.scenes reach here, so the rest are Level1 to Level10;
			// Substring(5) drops "Level", and "Level10" gives 10.
			BuildLevel(int.Parse(scene.Substring(5)));
		}
	}

	static void BuildLevel(int level) {
		// The pause dialog comes first, so its Start reads the prefs before GamePlayScript hides it.
		PauseMenuScript pause = Add<PauseMenuScript>("PauseDialogue");
		pause.buttonschecked = new GameObject("ButtonsChecked");
		pause.Tiltchecked = new GameObject("TiltChecked");
		pause.steeringchecked = new GameObject("SteeringChecked");
		pause.LeftButton = new GameObject("LeftButton");
		pause.RightButton = new GameObject("RightButton");
		pause.steering = new GameObject("SteeringWheel");
		pause.BtnControl = new GameObject("ButtonControl");
		pause.tiltControl = Hidden("TiltControl");
		GamePlayScript game = Add<GamePlayScript>("GamePlay");
		// This gives 90 seconds for Level1, rising by 30 a level to 360 for Level10.
		game.totalTime = 60 + 30 * level;
		game.timebar = new GameObject("TimeBar");
		game.timetext = Add<Text>("TimeText");
		game.objecttiveText = Add<Text>("ObjectiveText");
		game.objecttiveText.text = "Drive the bus to the finish before the time runs out";
		game.objectiveDialogue = Add<ObjectiveDialogScript>("ObjectiveDialogue").gameObject;
		game.pauseDialogue = pause.gameObject;
		game.GameCompleteDialog = new GameObject("GameCompleteDialogue");
		game.GameFailDialog = new GameObject("GameFailDialogue");
		game.reward = Add<Text>("RewardText");
		game.waitImg = Hidden("WaitImage");
		// The order is left button, right button, wheel, and the tests compare visibility in this
		// order.
		game.GameButtons = new[] { pause.LeftButton, pause.RightButton, pause.steering };
		new GameObject("Headlight");
		Add<AudioSource>("gp").Play();
		Add<Image>("CompleteImage").enabled = false;
		Add<Image>("FailImage").enabled = false;
		Add<AudioSource>("LevelCompleteSound");
		Add<FinalPositionScript>("Finish");
		OpenBarrier crossing = Add<OpenBarrier>("RailwayCrossing");
		crossing.phatak1 = Add<Animator>("Gate1");
		crossing.phatak2 = Add<Animator>("Gate2");
		// Both gates start with their animators off, so they stand still until opened.
		crossing.phatak1.enabled = crossing.phatak2.enabled = false;
		crossing.trainSound = Add<AudioSource>("Train");
		crossing.trainSound.Play();
		// The road wheel follows the same object as pause.steering.
		Add<RotateWheel>("RoadWheel").wheel = pause.steering.transform;
		Add<PatchControllerScript>("Patch");
		// It is named Bus so that GameObject.Find can get it for the finish command.
		Add<Collider>("Bus");
	}
}
