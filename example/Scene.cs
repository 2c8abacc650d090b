// Unity's part: the scene the scripts expect, built in code as the engine would load it. Names,
// children, tags and inspector fields are the ones the scripts look up; sprites and clips are
// blank placeholders (a name, silent samples).
using UnityEngine;

public static class Scene
{
	public static void Build()
	{
		// Engine.Load runs before any object is made.
		Engine.Load();
		GameObject camera = Make("Camera", null);
		camera.AddComponent<AudioListener>();
		camera.AddComponent<Main>();
		camera.AddComponent<RecordScript>().isSuperEffect = true;
		Make("GlobalVariabels", null).AddComponent<AudioSource>();
		GameObject root = Make("UI Root", null);
		GameObject main = Make("Main Panel", root);

		GameObject recorder = Make("Recorder", main);
		recorder.AddComponent<LAFM_MainScr>();
		// The scroll view sits under the frame and can be touched, so a drag reaches UIScrollView
		// and moves it by the drag's y.
		GameObject frame = Widget<UISprite>("Scroll Frame", main);
		GameObject scroll = Touchable("Scroll View", frame);
		scroll.AddComponent<UIScrollView>();
		scroll.AddComponent<StartPositionScroll>();
		scroll.AddComponent<MoveScrollViewWithSlider>();
		// This builds Track1 and Track2; it must run before the path lookup below, which needs
		// Track1's WaveVisual to exist.
		for (int i = 1; i <= 2; i++)
		{
			Track("Track" + i, scroll, recorder);
		}
		RecordScript record = camera.GetComponent<RecordScript>();
		record.My_Clip = Clip("RecordClip");
		record.WR = GameObject.Find("Track1/WaveVisual").GetComponent<WaveRenderer>();
		Knob("GlobVolSlider", main, 1f);
		// AddComponent returns the component, so .gameObject leads back to the button and it gets
		// both scripts.
		Button("PlayAllButton", main, true).AddComponent<StateOfTheElement>().gameObject.AddComponent<PlayAllButton>();
		Button("StopAllButton", main, true).AddComponent<StateOfTheElement>();
		Button("RecordButton", main, false).AddComponent<RecordButton>();

		GameObject browser = Make("Browser", root);
		GameObject panel = Widget<UISprite>("LAFS_Panel", browser);
		// Everything built under the panel after this is inactive in the hierarchy, so show skips
		// it until the panel is turned on.
		panel.SetActive(false);
		// LAFS_SliderSystem looks up "LAFS_slider_Anchor" as a direct child of its own object in
		// Awake, so the anchor must keep this name and place.
		Make("LAFS_slider_Anchor", Make("LAFS_main_panel", panel).AddComponent<LAFS_SliderSystem>().gameObject);
		GameObject upper = Make("LAFS_UpperPanel", panel);
		Widget<UILabel>("LAFS_label_way", upper);
		GameObject message = Widget<UILabel>("LAFS_label_message", upper);
		message.GetComponent<UILabel>().text = "File over 2 MB";
		message.AddComponent<LAFS_MessageError>();
		Touchable("LAFS_Back", panel).AddComponent<LAFS_BackButton>();
		Touchable("LAFS_Up", panel).AddComponent<LAFS_BackFolderButton>();
		// The browser is given the main panel as the object it hides.
		browser.AddComponent<LAFS_MainScr>().Obj_hide = main;

		GameObject pad = Touchable("Pad", main);
		pad.AddComponent<AudioSource>();
		pad.AddComponent<LAFS_ButtonSample>().Obj_LAFS = browser;
		GameObject playPad = Touchable("PlayPad", main);
		playPad.AddComponent<AudioSource>();
		playPad.AddComponent<LAFS_PlaySound>();
		// The load button reaches both the browser and the pad that plays what is loaded.
		LAFS_InitLoad load = Touchable("LoadButton", main).AddComponent<LAFS_InitLoad>();
		load.Obj_LAFS_main = browser;
		load.Obj_playButton = playPad;

		GameObject fx = Touchable("FXButton", main);
		fx.AddComponent<AudioSource>();
		FXSoundScript sounds = fx.AddComponent<FXSoundScript>();
		sounds.Clip1 = Clip("FX1");
		sounds.Clip2 = Clip("FX2");
		sounds.Clip3 = Clip("FX3");
		sounds.Clip4 = Clip("FX4");
		sounds.Clip5 = Clip("FX5");
		Widget<UILabel>("FX_Number", main).GetComponent<UILabel>().text = "1";
		// The fader on SpriteFX starts at 1.
		Touchable("SpriteFX", main).AddComponent<UIFader>().value = 1f;
		Touchable("FXLeft", main).AddComponent<ArrowScript>().arrowCode = 1;
		Touchable("FXRight", main).AddComponent<ArrowScript>().arrowCode = 2;

		GameObject slider = Touchable("PitchSlider", main);
		// The pitch slider starts in the middle of its 0..1 range; a drag of 200 pixels along x
		// covers the whole range.
		slider.AddComponent<UISlider>().value = 0.5f;
		GameObject shot = Touchable("OneShot", main);
		shot.AddComponent<AudioSource>().clip = Clip("Shot");
		shot.AddComponent<OneShotScr>().PitchSlider = slider;

		// Show reports the scope's line as its point count and highest y.
		Widget<UIWidget>("Scope", main).AddComponent<LineRenderer>().gameObject.AddComponent<WR2>();
		Widget<UILabel>("Pathlabel", Widget<UISprite>("PathPanel", main).AddComponent<PathPanel>().gameObject).AddComponent<Pathlabel>();
		Make("Spinner", main).AddComponent<CircleRotation>().RotationSpeed = 5f;
		Make("Knob", main).AddComponent<RotateKnob>();
		ColorButtonOnPress color = Touchable("ColorButton", main).AddComponent<ColorButtonOnPress>();
		color.Default = new Color(1f, 1f, 1f);
		color.Pressed = new Color(1f, 0f, 0f);
		ChangeSpriteWhenButtonPressing linked = Widget<UISprite>("LinkedSprite", main).AddComponent<ChangeSpriteWhenButtonPressing>();
		linked.ButtonReaction = Button("LinkedButton", main, false);
		linked.ActiveSprite = Blank("linked_on");
		linked.DiactiveSprite = Blank("linked_off");
		TestButtonPress test = Touchable("TestButton", main).AddComponent<TestButtonPress>();
		test.GO1 = Widget<UISprite>("TestSprite", main);
		test.GO1.AddComponent<AudioSource>().clip = Clip("Beep");
		test.Sprite1 = Blank("test_on");
		test.Sprite2 = Blank("test_off");
		// One object holds nine buttons, List1 to List9, and the other holds four, Group1 to
		// Group4.
		Make("List", main).AddComponent<OnePressedButtonFromList>().objectsMass = Buttons("List", main, 9);
		Make("Group", main).AddComponent<ChangeSpriteWhenButtonPressing_2>().objectsMass = Buttons("Group", main, 4);
		GameObject sorted = Make("Sorted", main);
		sorted.AddComponent<UIPanel>();
		sorted.AddComponent<StartSortOrder>();
		sorted.AddComponent<SortingOrderOnStart>();
		StartScr start = Make("Start", main).AddComponent<StartScr>();
		// Eighteen inactive children, Hidden1 to Hidden18, are made under Start and handed to G1
		// to G18 in that order.
		GameObject[] hidden = new GameObject[18];
		for (int i = 0; i < hidden.Length; i++)
		{
			hidden[i] = Make("Hidden" + (i + 1), start.gameObject);
			hidden[i].SetActive(false);
		}
		start.G1 = hidden[0]; start.G2 = hidden[1]; start.G3 = hidden[2]; start.G4 = hidden[3];
		start.G5 = hidden[4]; start.G6 = hidden[5]; start.G7 = hidden[6]; start.G8 = hidden[7];
		start.G9 = hidden[8]; start.G10 = hidden[9]; start.G11 = hidden[10]; start.G12 = hidden[11];
		start.G13 = hidden[12]; start.G14 = hidden[13]; start.G15 = hidden[14]; start.G16 = hidden[15];
		start.G17 = hidden[16]; start.G18 = hidden[17];
	}

	/// <summary>
	/// A track window with its buttons, progress line, waveform and knobs.
	/// </summary>
	private static void Track(string name, GameObject scroll, GameObject recorder)
	{
		GameObject track = Widget<UISprite>(name, scroll);
		track.GetComponent<UISprite>().width = 400;
		// The holder is given bounds of 300 up and -300 down.
		ShotDownTheWaveForm holder = track.AddComponent<ShotDownTheWaveForm>();
		holder.upCoord = 300f;
		holder.downCoord = -300f;
		// Play takes a long press; Stop is linked to it through PlayClipButton.
		GameObject play = Button("Button1(Play)", track, true);
		play.AddComponent<StateOfTheElement>();
		play.AddComponent<PlayButton>();
		Button("Button2(Stop)", track, false).AddComponent<StopButon>().PlayClipButton = play;
		GameObject rec = Button("Button3(Rec)", track, true);
		// The record button is tagged RecButtons, and its effect rack starts with delay decay,
		// delay mix and reverb mix all at 0.5.
		rec.tag = "RecButtons";
		rec.AddComponent<AudioSource>();
		rec.AddComponent<LAFM_ButtonSample>().Obj_LAFM = recorder;
		EffectRack rack = rec.AddComponent<EffectRack>();
		rack.del_decay = 0.5f;
		rack.del_mix = 0.5f;
		rack.rev_mix = 0.5f;
		// The progress line's tween starts disabled, with from and to both at zero, so it stays
		// still until the tween is played.
		Make("ProgressLine", track).AddComponent<TweenPosition>().enabled = false;
		GameObject wave = Widget<UIWidget>("WaveVisual", track);
		wave.GetComponent<UIWidget>().width = 400;
		wave.AddComponent<LineRenderer>();
		wave.AddComponent<WaveRenderer>();
		// Each track's knobs start at 1, 0.5, 0 and 0.
		Knob("Slider1", track, 1f);
		Knob("Slider3", track, 0.5f);
		Knob("Slider4", track, 0f);
		Knob("Slider5", track, 0f);
		// Each knob object made above is a direct child of the track, so FindChild finds it; this
		// loop must come after the Knob calls, or FindChild returns null. Each knob object gets
		// its own sprite as the progress bar's target.
		foreach (string knob in new string[] { "Slider1", "Slider3", "Slider4", "Slider5" })
		{
			GameObject ring = track.transform.FindChild(knob).gameObject;
			ring.AddComponent<UICircularProgressBar>().target = ring.AddComponent<UISprite>();
		}
	}

	/// <summary>
	/// A knob: NAME -> "Krut1" -> "Texture", the fader a drag turns.
	/// </summary>
	private static void Knob(string name, GameObject parent, float value)
	{
		// Value 0 is set at an angle of 150 and value 1 at -150.
		UIFader fader = Touchable("Texture", Make("Krut1", Make(name, parent))).AddComponent<UIFader>();
		fader.value = value;
		fader.angleAt0 = 150f;
		fader.angleAt1 = -150f;
	}

	/// <summary>
	/// Buttons NAME1.. of a one-of-a-list group, each passed to the group as ChangeButton's argument.
	/// </summary>
	private static GameObject[] Buttons(string name, GameObject parent, int count)
	{
		GameObject[] buttons = new GameObject[count];
		for (int i = 0; i < count; i++)
		{
			buttons[i] = Button(name + (i + 1), parent, false);
			// Each button is made with the Button helper, so it already has the ButtonPressScript
			// that is set to be pressed only once.
			buttons[i].GetComponent<ButtonPressScript>().OncePressable = true;
		}
		return buttons;
	}

	private static GameObject Button(string name, GameObject parent, bool longPress)
	{
		GameObject button = Touchable(name, parent);
		ButtonPressScript press = button.AddComponent<ButtonPressScript>();
		// The sprites are named NAME_on and NAME_off, and the button starts out showing the off
		// sprite.
		press.ActiveSprite = Blank(name + "_on");
		press.DeactiveSprite = Blank(name + "_off");
		press.LongPress = longPress;
		button.GetComponent<UISprite>().spriteName = press.DeactiveSprite.name;
		return button;
	}

	private static GameObject Touchable(string name, GameObject parent)
	{
		// The BoxCollider is what UICamera.Notify looks for, so objects made with only Make or
		// Widget can't be touched from the command line, only reached with send.
		GameObject touchable = Widget<UISprite>(name, parent);
		touchable.AddComponent<BoxCollider>();
		return touchable;
	}

	private static GameObject Widget<T>(string name, GameObject parent) where T : UIWidget, new()
	{
		GameObject widget = Make(name, parent);
		widget.AddComponent<T>();
		return widget;
	}

	private static GameObject Make(string name, GameObject parent)
	{
		GameObject made = new GameObject(name);
		// A null parent leaves the object at the root of the scene.
		made.transform.parent = parent == null ? null : parent.transform;
		return made;
	}

	private static Sprite Blank(string name)
	{
		// The sprite holds only its name and no image.
		Sprite sprite = new Sprite();
		sprite.name = name;
		return sprite;
	}

	/// <summary>
	/// Half a second of silence.
	/// </summary>
	private static AudioClip Clip(string name)
	{
		// 22050 mono samples at 44100 Hz give 0.5 s, and Create fills them with zeros.
		return AudioClip.Create(name, 22050, 1, 44100, false, false);
	}
}
