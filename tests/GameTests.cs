using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the scenes as the start builds them: presses buttons and keys, runs frames, reads the
/// result.
/// </summary>
public class GameTests {
	/// <summary>
	/// xUnit makes a new instance for every test, so this runs before each one; old objects go at
	/// the first Load.
	/// </summary>
	public GameTests() {
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		Scenes.Register();
	}

	/// <summary>
	/// LoadLevel only marks the scene as pending; the frame builds it and runs Awake, Start and one
	/// Update.
	/// </summary>
	static void Load(string scene) {
		Application.LoadLevel(scene);
		Engine.Frame(0.1f);
	}

	/// <summary>
	/// This runs ten frames per second, rounded: Wait(2.3f) runs 23 frames.
	/// </summary>
	static void Wait(float seconds) {
		for (int i = 0; i < Math.Round(seconds * 10); i++) {
			Engine.Frame(0.1f);
		}
	}

	/// <summary>
	/// Unlike GameObject.Find, this also matches inactive objects, so hidden dialogs can be
	/// checked; First throws when none matches.
	/// </summary>
	static GameObject Obj(string name) {
		return Engine.objects.First(o => o.name == name);
	}

	static T Find<T>() {
		return Engine.objects.SelectMany(o => o.GetComponents<T>()).First();
	}

	/// <summary>
	/// The finally restores the console even when play throws, so a failed assertion inside does
	/// not swallow later output.
	/// </summary>
	static string Printed(Action play) {
		TextWriter console = Console.Out;
		StringWriter printed = new StringWriter();
		Console.SetOut(printed);
		try {
			play();
		} finally {
			Console.SetOut(console);
		}
		return printed.ToString();
	}

	static void StartLevel(string level) {
		Load(level);
		// A level opens with the objective dialog and time stopped; OK starts play.
		Find<ObjectiveDialogScript>().OkButtonClicked();
	}

	static void Finish() {
		// The bus is the level's only Collider, so it is what enters the finish.
		Find<FinalPositionScript>().gameObject.SendMessage("OnTriggerEnter", Find<Collider>());
	}

	[Fact]
	public void MainMenuAsksForRatingExitsAndPlays() {
		Load("MainMenu");
		// The first visit to the menu hides the rating dialog; the second shows it.
		Assert.False(Obj("RateUsDialogue").activeSelf);
		Load("MainMenu");
		Assert.True(Obj("RateUsDialogue").activeSelf);
		Find<MainMenuScript>().RateButtonClicked();
		for (int i = 0; i < 3; i++) {
			Load("MainMenu");
		}
		Assert.False(Obj("RateUsDialogue").activeSelf);
		Engine.Press(KeyCode.Escape);
		Engine.Frame(0.1f);
		Assert.True(Obj("ExitDialogue").activeSelf);
		Find<MainMenuScript>().noButtonClicked();
		Assert.False(Obj("ExitDialogue").activeSelf);
		Find<MainMenuScript>().PlayButtonClicked();
		Engine.Frame(0.1f);
		Assert.Equal("Bus Selection", Application.loadedLevelName);
	}

	[Fact]
	public void SettingsStepAndSaveEachOption() {
		PlayerPrefs.SetInt("UserCash", 500);
		Load("MainMenu");
		SettingButtonHandler settings = Find<SettingButtonHandler>();
		Assert.Equal(" 500", Obj("Totalcash").GetComponent<Text>().text);
		settings.SettingButtonClicked();
		Assert.True(settings.SettingMenu.activeSelf && Obj("Back").activeSelf && !Obj("setting").activeSelf);
		settings.BackButton();
		Assert.False(settings.SettingMenu.activeSelf || Obj("Back").activeSelf);
		Action right = settings.RightButtonSteeringMode, left = settings.LeftButtonSteeringMode;
		// Steering modes cycle right through 2, 3, 1 and left through 3, 2, 1, each with its own
		// sprite.
		foreach ((Action press, int mode, string sprite) in new[] { (right, 2, "steering"), (right, 3, "tilt"), (right, 1, "button"), (left, 3, "tilt"), (left, 2, "steering"), (left, 1, "button") }) {
			press();
			Assert.Equal(mode, PlayerPrefs.GetInt("SteeringControls"));
			Assert.Equal(sprite, Obj("SteeringOption").GetComponent<Image>().sprite.name);
		}
		right = settings.RightButtonGraphics;
		left = settings.LeftButtonGraphics;
		// Graphics modes 1, 2 and 3 set quality levels 0, 2 and 5.
		foreach ((Action press, int mode, int quality) in new[] { (right, 2, 2), (right, 3, 5), (right, 1, 0), (left, 3, 5), (left, 2, 2), (left, 1, 0) }) {
			press();
			Assert.Equal(mode, PlayerPrefs.GetInt("GraphicsControls"));
			Assert.Equal(quality, QualitySettings.GetQualityLevel());
		}
		settings.RightButtonMatrics();
		settings.RightButtonMatrics();
		Assert.Equal((1, "mph"), (PlayerPrefs.GetInt("MatricsControl"), Obj("MatricsOption").GetComponent<Image>().sprite.name));
		AudioSource music = Obj("MMSound").GetComponent<AudioSource>();
		// The first left press mutes the music as mode 2; the second restores volume 1 as mode 1.
		settings.LeftButtonMusic();
		Assert.Equal((0, 2), (music.volume, PlayerPrefs.GetInt("MusicControl")));
		settings.LeftButtonMusic();
		Assert.Equal((1, 1), (music.volume, PlayerPrefs.GetInt("MusicControl")));
	}

	[Fact]
	public void BusSelectionBrowsesAndSelectsTheBusInView() {
		Load("Bus Selection");
		MoveCamera camera = Find<MoveCamera>();
		camera.LeftBtnmoveclick();
		// The six buses wrap around: left from bus 1 gives 6, and right from 6 gives 1.
		Assert.Equal(6, MoveCamera.busInView);
		camera.RightBtnmoveclick();
		Assert.Equal(1, MoveCamera.busInView);
		camera.LeftBtnmoveclick();
		Wait(1);
		Assert.True(camera.transform.position.x > 10 && camera.transform.position.z > 10);
		Find<BusSelectionScript>().SelectButtonClicked();
		Engine.Frame(0.1f);
		Assert.Equal(6, PlayerPrefs.GetInt("SelectedBus"));
		Assert.Equal("Level Selection", Application.loadedLevelName);
	}

	[Fact]
	public void LevelSelectionLocksLevelsAndLoadsTheChosenOne() {
		PlayerPrefs.SetInt("totalLevels", 3);
		Load("Level Selection");
		LevelSelectionScript selection = Find<LevelSelectionScript>();
		// With totalLevels 3, locks 0 to 2 are hidden and locks 3 to 9 are shown.
		Assert.Equal(Enumerable.Range(0, 10).Select(i => i >= 3), selection.locks.Select(l => l.activeSelf));
		selection.LevelButtonClicked(1);
		// Button indexes count from 0 and levels from 1, so button 1 picks level 2.
		Assert.Equal(2, PlayerPrefs.GetInt("CurrentLevel"));
		Assert.Contains("interstitial", Printed(() => Wait(2.3f)));
		Assert.Equal("Level2", Application.loadedLevelName);
		Load("Level Selection");
		Find<LevelSelectionScript>().BackButtonClicked();
		Engine.Frame(0.1f);
		Assert.Equal("Bus Selection", Application.loadedLevelName);
	}

	[Fact]
	public void LevelStartsOnOkWithTheSavedControls() {
		Load("Level1");
		Text time = Obj("TimeText").GetComponent<Text>();
		Wait(1);
		// Before OK the time scale is 0, so a second of frames leaves Level1's clock at its full
		// 90.
		Assert.Equal((0, "90"), (Time.timeScale, time.text));
		Find<ObjectiveDialogScript>().OkButtonClicked();
		GamePlayScript game = Find<GamePlayScript>();
		Assert.Equal(new[] { true, true, false }, game.GameButtons.Select(b => b.activeSelf));
		Wait(25.5f);
		// 255 frames spend 25.5 of the 90 seconds; the 64.5 left show as minutes and two-digit
		// seconds.
		Assert.Equal("1 : 04", time.text);
		game.TurnHeadLightOn();
		Assert.True(Obj("Headlight").activeSelf);
		game.TurnHeadLightOn();
		Assert.False(Obj("Headlight").activeSelf);
		PlayerPrefs.SetInt("MusicControl", 2);
		// Mode 2 shows only the wheel; mode 3 shows none of the three and turns on tilt.
		// MusicControl 2 mutes the level music.
		foreach ((int mode, bool[] shown) in new[] { (2, new[] { false, false, true }), (3, new[] { false, false, false }) }) {
			PlayerPrefs.SetInt("SteeringControls", mode);
			StartLevel("Level1");
			Assert.Equal(shown, Find<GamePlayScript>().GameButtons.Select(b => b.activeSelf));
			Assert.Equal(mode == 3, Find<PauseMenuScript>().tiltControl.activeSelf);
		}
		Assert.Equal(0, Obj("gp").GetComponent<AudioSource>().volume);
	}

	[Fact]
	public void FinishingPaysUnlocksAndShowsTheCompleteDialog() {
		StartLevel("Level1");
		GamePlayScript game = Find<GamePlayScript>();
		string printed = Printed(() => {
			Finish();
			Wait(4.3f);
			Assert.False(game.GameCompleteDialog.activeSelf);
			Wait(0.7f);
		});
		Assert.Contains("Call to Admob Ad", printed);
		Assert.True(game.GameCompleteDialog.activeSelf);
		Assert.Equal((0, "1000"), (Time.timeScale, game.reward.text));
		// Level1 pays 1000, unlocks level 2 and counts one ad call; a second finish adds 1000 but
		// unlocks nothing new.
		Assert.Equal((1000, 2, 1), (PlayerPrefs.GetInt("UserCash"), PlayerPrefs.GetInt("totalLevels"), PlayerPrefs.GetInt("AdCallVC")));
		// Time.timeScale is static and the complete dialog left it at 0, so it is reset before
		// replaying.
		Time.timeScale = 1;
		StartLevel("Level1");
		Finish();
		Wait(5);
		Assert.Equal((2000, 2, 2), (PlayerPrefs.GetInt("UserCash"), PlayerPrefs.GetInt("totalLevels"), PlayerPrefs.GetInt("AdCallVC")));
	}

	[Fact]
	public void RunningOutOfTimeFailsTheLevel() {
		StartLevel("Level1");
		// With complt set, no finish can count; the last assert shows that failing clears it.
		FinalPositionScript.complt = true;
		Wait(96);
		Assert.True(Find<GamePlayScript>().GameFailDialog.activeSelf);
		Assert.Equal((0, 1, 0), (Time.timeScale, PlayerPrefs.GetInt("AdCallCV"), PlayerPrefs.GetInt("UserCash")));
		Assert.False(FinalPositionScript.complt);
	}

	[Fact]
	public void PauseMenuStopsRestartsAndSwitchesSteering() {
		StartLevel("Level1");
		PauseMenuScript pause = Find<PauseMenuScript>();
		Text time = Obj("TimeText").GetComponent<Text>();
		Wait(1);
		pause.PauseButtonClicked();
		string shown = time.text;
		Wait(2);
		Assert.Equal(shown, time.text);
		pause.ResumeButtonClicked();
		Wait(2);
		Assert.NotEqual(shown, time.text);
		pause.SteeringOptionClicked();
		Assert.True(pause.steering.activeSelf && pause.steeringchecked.activeSelf && !pause.BtnControl.activeSelf);
		Assert.Equal(2, PlayerPrefs.GetInt("SteeringControls"));
		pause.ButtonsOptionClicked();
		Assert.True(pause.BtnControl.activeSelf && pause.buttonschecked.activeSelf && !pause.steering.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("SteeringControls"));
		pause.RestartButtonClicked();
		Engine.Frame(0.1f);
		Assert.Equal("Level1", Application.loadedLevelName);
		Assert.True(Find<ObjectiveDialogScript>().gameObject.activeSelf);
		Find<PauseMenuScript>().HomeButtonClicked();
		Engine.Frame(0.1f);
		Assert.Equal(("MainMenu", 1), (Application.loadedLevelName, Time.timeScale));
	}

	[Fact]
	public void EachSteeringOptionShowsItsOwnControlOnly() {
		Load("Level1");
		PauseMenuScript pause = Find<PauseMenuScript>();
		pause.ButtonsOptionClicked();
		Assert.True(pause.LeftButton.activeSelf && pause.RightButton.activeSelf);
		pause.TiltOptionClicked();
		Assert.True(pause.tiltControl.activeSelf);
		Assert.False(pause.BtnControl.activeSelf || pause.steering.activeSelf);
		Assert.Equal(3, PlayerPrefs.GetInt("SteeringControls"));
		pause.SteeringOptionClicked();
		Assert.False(pause.tiltControl.activeSelf);
	}

	[Fact]
	public void LevelPropsOpenGatesTurnWheelsAndPatches() {
		StartLevel("Level1");
		OpenBarrier crossing = Find<OpenBarrier>();
		crossing.openGates();
		Assert.True(crossing.phatak1.enabled && crossing.phatak2.enabled && crossing.trainSound.isPlaying);
		Wait(3.1f);
		Assert.False(crossing.trainSound.isPlaying);
		Obj("SteeringWheel").transform.localRotation = Quaternion.Euler(0, 0, 45);
		Engine.Frame(0.1f);
		// One frame copies the steering wheel's z angle to the road wheel.
		Assert.Equal(45, Find<RotateWheel>().transform.localRotation.eulerAngles.z);
		PatchControllerScript patch = Find<PatchControllerScript>();
		patch.RotateAntiClockWise();
		float turned = patch.transform.localRotation.eulerAngles.y;
		Assert.NotEqual(0, turned);
		patch.RotateClockWise();
		// A clockwise press turns y 60 degrees below where the anticlockwise press left it and
		// keeps z at 0.
		Assert.Equal((turned - 60, 0f), (patch.transform.localRotation.eulerAngles.y, patch.transform.position.z));
	}
}
