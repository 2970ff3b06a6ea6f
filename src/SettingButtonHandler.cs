/*
 * Drives the main-menu settings panel for steering mode, speed units, graphics quality and music,
 * and shows the saved cash. Each setting has a field holding its current value that mirrors a
 * PlayerPrefs key. Start loads every key and sets the matching sprite; the arrow methods write the
 * next value, change the sprite and then step the field the same way. Graphics also switches
 * QualitySettings at once, and music sets the menu sound's volume. PauseMenuScript and
 * GamePlayScript read the same keys inside a level.
 */
using UnityEngine;
using UnityEngine.UI;
using Image = UnityEngine.UI.Image;

public class SettingButtonHandler : MonoBehaviour {

	int SteeringControl;
	int MatricsControl;
	int GraphicsControl;
	int MusicControl;
	Image SteeringMode;
	public Image Matrics;
	public Image Graphics;
	Image Music;
	AudioSource audio;
	private GameObject Sound;
	public GameObject SettingMenu;
	private GameObject Back;
	private GameObject settingButton;
	private Text cashText; 
	/// <summary>
	/// Runs before Start hides Back; GameObject.Find skips inactive objects, so these lookups must
	/// happen while everything is still active.
	/// </summary>
	void Awake () {
		settingButton = GameObject.Find ("setting");
		cashText = GameObject.Find ("Totalcash").GetComponent<Text> ();
		Back = GameObject.Find ("Back");
		SteeringMode = GameObject.Find ("SteeringOption").GetComponent<Image> ();
		Music = GameObject.Find ("On").GetComponent<Image> ();
	}
	void Start () {
		Back.SetActive (false);
		SettingMenu.SetActive (false);
		// UserCash is the total that GamePlayScript.AddCash raises after each completed level; it
		// is 0 if never saved.
		cashText.text = " " + PlayerPrefs.GetInt("UserCash");
		Sound = GameObject.Find ("MMSound");
		audio = Sound.GetComponent<AudioSource> ();
		int SteerController = PlayerPrefs.GetInt ("SteeringControls", 1);
		SteeringControl = SteerController;
		if (SteerController == 1) { 
			SteeringMode.sprite = Resources.Load<Sprite> ("button");
		} else if (SteerController == 2) {
			SteeringMode.sprite = Resources.Load<Sprite> ("steering");
		} else if (SteerController  == 3) {
			SteeringMode.sprite = Resources.Load<Sprite> ("tilt");
		}
		// Modes 1, 2 and 3 map to quality indices 0, 2 and 5 of the project's quality list; an
		// unknown saved value keeps the current quality and sprite.
		int Graphicsmode = PlayerPrefs.GetInt ("GraphicsControls", 1);
		GraphicsControl = Graphicsmode;
		if (Graphicsmode == 1) {
			Graphics.sprite = Resources.Load<Sprite> ("low");
			QualitySettings.SetQualityLevel(0);
		 } else if (Graphicsmode == 2) {
			Graphics.sprite = Resources.Load<Sprite> ("medium");
			QualitySettings.SetQualityLevel(2);
		} else if (Graphicsmode == 3) {
			Graphics.sprite = Resources.Load<Sprite> ("high");
			QualitySettings.SetQualityLevel(5);
		}
		MatricsControl = PlayerPrefs.GetInt ("MatricsControl", 1);
		// MusicControl is 1 for on and 2 for off; GamePlayScript applies the same values to the
		// level music.
		int Musicmode = PlayerPrefs.GetInt ("MusicControl", 1);
		MusicControl = Musicmode;
		if (Musicmode == 1) {
			audio.volume =1;
			Music.sprite = Resources.Load<Sprite> ("On");
		} else if (Musicmode == 2) {
			audio.volume =0;
			Music.sprite = Resources.Load<Sprite> ("off");
		}
	}
	
	public void LeftButtonSteeringMode() {
		// Backward cycle 1 → 3 → 2 → 1. The pref is written from the old value, then the field
		// steps back with 1 wrapping to 3, so from 2 it saves 1 and the field becomes 1.
		if (SteeringControl == 1) {
			PlayerPrefs.SetInt("SteeringControls",3);
			SteeringMode.sprite = Resources.Load<Sprite> ("tilt");
		} else if (SteeringControl == 3) {
			PlayerPrefs.SetInt("SteeringControls",2);
			SteeringMode.sprite = Resources.Load<Sprite> ("steering");
		} else if (SteeringControl == 2) {
			PlayerPrefs.SetInt("SteeringControls",1);
			SteeringMode.sprite = Resources.Load<Sprite> ("button");
		}
		
		if (SteeringControl == 1) {
			SteeringControl = 3;
		} else {
			SteeringControl = SteeringControl - 1;
		}
	}
	
	/// <summary>
	/// Forward cycle buttons, wheel, tilt; SteeringControl is the index before the press.
	/// </summary>
	public void RightButtonSteeringMode() {
		if (SteeringControl == 1) {
			PlayerPrefs.SetInt("SteeringControls",2);
			SteeringMode.sprite = Resources.Load<Sprite> ("steering");
		} else if (SteeringControl == 2) {
			PlayerPrefs.SetInt("SteeringControls",3);
			SteeringMode.sprite = Resources.Load<Sprite> ("tilt");
		} else if (SteeringControl == 3) {
			PlayerPrefs.SetInt("SteeringControls",1);
			SteeringMode.sprite = Resources.Load<Sprite> ("button");
		}
		
		// The field steps in the same direction as the saved value: from 3 it saves 1 and wraps to
		// 1.
		if (SteeringControl == 3) {
			SteeringControl = 1;
		} else {
			SteeringControl = SteeringControl + 1;
		}
	}
	/// <summary>
	/// MatricsControl is 1 for mph and 2 for kmh, like the saved pref.
	/// </summary>
	public void LeftButtonMatrics() {
		// With only two units, both arrows toggle: from 1 the pref and the field become 2, and
		// from 2 they become 1.
		if (MatricsControl == 1) {
			PlayerPrefs.SetInt("MatricsControl",2);
			Matrics.sprite = Resources.Load<Sprite> ("kmh");
		} else if (MatricsControl == 2) {
			PlayerPrefs.SetInt("MatricsControl",1);
			Matrics.sprite = Resources.Load<Sprite> ("mph");
		} 
		
		if (MatricsControl == 1) {
			MatricsControl = 2;
		} else {
			MatricsControl = MatricsControl - 1;
		}
	}
	
	public void RightButtonMatrics() {
		if (MatricsControl == 1) {
			PlayerPrefs.SetInt("MatricsControl",2);
			Matrics.sprite = Resources.Load<Sprite> ("kmh");
		} else if (MatricsControl == 2) {
			PlayerPrefs.SetInt("MatricsControl",1);
			Matrics.sprite = Resources.Load<Sprite> ("mph");
		}
		
		// 2 wraps to 1 and 1 becomes 2, matching the value just saved.
		if (MatricsControl == 2) {
			MatricsControl = 1;
		} else {
			MatricsControl = MatricsControl + 1;
		}
	}
	public void LeftButtonGraphics() {
		// Graphics cycles backward, 1 → 3 → 2 → 1, applying the quality index at once rather than
		// on the next load.
		if (GraphicsControl == 1) {
			PlayerPrefs.SetInt("GraphicsControls",3);
			Graphics.sprite = Resources.Load<Sprite> ("high");
			QualitySettings.SetQualityLevel(5);
		} else if (GraphicsControl == 3) {
			PlayerPrefs.SetInt("GraphicsControls",2);
			Graphics.sprite = Resources.Load<Sprite> ("medium");
			QualitySettings.SetQualityLevel(2);
		}else if (GraphicsControl == 2) {
			PlayerPrefs.SetInt("GraphicsControls",1);
			Graphics.sprite = Resources.Load<Sprite> ("low");
			QualitySettings.SetQualityLevel(0);

		}
		
		if (GraphicsControl == 1) {
			GraphicsControl = 3;
		} else {
			GraphicsControl = GraphicsControl - 1;
		}
	}
	
	public void RightButtonGraphics() {
		// Forward cycle 1 → 2 → 3 → 1, with quality indices 0 → 2 → 5 → 0.
		if (GraphicsControl == 1) {
			PlayerPrefs.SetInt("GraphicsControls",2);
			Graphics.sprite = Resources.Load<Sprite> ("medium");
			QualitySettings.SetQualityLevel(2);
		} else if (GraphicsControl == 2) {
			PlayerPrefs.SetInt("GraphicsControls",3);
			Graphics.sprite = Resources.Load<Sprite> ("high");
			QualitySettings.SetQualityLevel(5);
		} else if (GraphicsControl == 3) {
			PlayerPrefs.SetInt("GraphicsControls",1);
			Graphics.sprite = Resources.Load<Sprite> ("low");
			QualitySettings.SetQualityLevel(0);
		}
		
		if (GraphicsControl == 3) {
			GraphicsControl = 1;
		} else {
			GraphicsControl = GraphicsControl + 1;
		}
	}
	public void LeftButtonMusic() {
		// Music has two states, so both arrows toggle: from on, the volume drops to 0 and the pref
		// becomes 2; from off, the volume returns to 1.
		if (MusicControl == 1) {
			audio.volume =0;
			PlayerPrefs.SetInt("MusicControl",2);
			Music.sprite = Resources.Load<Sprite> ("off");
		} else if (MusicControl == 2) {
			audio.volume =1;
			PlayerPrefs.SetInt("MusicControl",1);
			Music.sprite = Resources.Load<Sprite> ("On");
		} 
		
		if (MusicControl == 1) {
			MusicControl = 2;
		} else {
			MusicControl = MusicControl - 1;
		}
	}
	
	public void RightButtonMusic() {
		if (MusicControl == 1) {
			audio.volume =0;
			PlayerPrefs.SetInt("MusicControl",2);
			Music.sprite = Resources.Load<Sprite> ("off");
		} else if (MusicControl == 2) {
			audio.volume =1;
			PlayerPrefs.SetInt("MusicControl",1);
			Music.sprite = Resources.Load<Sprite> ("On");
		}
		
		if (MusicControl == 2) {
			MusicControl = 1;
		} else {
			MusicControl = MusicControl + 1;
		}
	}

	public void SettingButtonClicked() {
		ShowSettingDialogue ();
	}
	
	/// <summary>
	/// The settings panel and the setting button swap places, with Back shown only while the panel
	/// is open; HideSettingDialogue reverses all three.
	/// </summary>
	public void ShowSettingDialogue() {
		SettingMenu.SetActive(true);
		settingButton.SetActive (false);
		Back.SetActive (true);
	}

	public void BackButton(){
		HideSettingDialogue ();
	}
	
	public void HideSettingDialogue() {
		SettingMenu.SetActive (false);
		settingButton.SetActive (true);
		Back.SetActive (false);
	}
}
