/*
 * Runs menu, audio, photo, editor and XML scripts by building their objects by hand, stepping
 * Engine one frame at a time and setting Input keys and touches, then checking PlayerPrefs,
 * components and written files. Add sets a script's fields on an inactive object, so its Awake
 * sees them when the object is switched on. Prefab and Editor share the prefabs holder. xUnit
 * builds a new MiscTests object for each test, so every test starts without a holder. The first
 * Editor call in a test fills the holder with four pieces.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.UI;
using Xunit;

// Settings and sound, menu tutorial, rate-us, partner link, game-of-bike room, photo mode, level
// editor, recording hand-editing and the encrypted XML.
public class MiscTests : GameTest
{
	/// <summary>
	/// Made inactive on the first Prefab call. Each Prefab and Editor call in the same test adds to
	/// and reads from this one holder.
	/// </summary>
	GameObject prefabs;

	// A script as the editor leaves it: its fields are set before its Awake.
	static T Add<T>(string name, Action<T> set = null, Transform parent = null) where T : Component
	{
		var go = new GameObject(name);
		// While the object is inactive, AddComponent does not wake the script. SetActive(true)
		// below does that, after set has filled the fields.
		go.SetActive(false);
		if (parent != null) go.transform.SetParent(parent, false);
		T c = go.AddComponent<T>();
		set?.Invoke(c);
		go.SetActive(true);
		return c;
	}
	static GameObject Obj(string name, bool active = true, Transform parent = null)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent, false);
		// Parented before the active flag is set, so objects made with active false start hidden
		// wherever they sit.
		go.SetActive(active);
		return go;
	}
	static Text Txt() { return new GameObject("text").AddComponent<Text>(); }
	// A prefab: kept under an inactive holder, so only its copies run.
	GameObject Prefab(string name, params Type[] types)
	{
		// Because the holder is inactive, its children are inactive in the hierarchy and their
		// scripts stay asleep.
		if (prefabs == null) prefabs = Obj("Prefabs", false);
		var go = new GameObject(name, types);
		go.transform.SetParent(prefabs.transform, false);
		return go;
	}
	/// <summary>
	/// The key is down for exactly one Engine frame, then released before the next one.
	/// </summary>
	static void Key(KeyCode key) { Input.Press(key); Engine.Frame(); Input.Release(key); }
	static itemSet Item(int count, params string[] names)
	{
		// The Russian list is the English names with "ru " in front, so a test can tell which
		// language is shown. For example, Item(2, "Russian", "English") gives "ru Russian" and "ru
		// English".
		return new itemSet { textBox = Txt(), countValue = count, nameValueRussian = names.Select(n => "ru " + n).ToArray(), nameValueEnglish = names };
	}

	[Fact]
	public void Job14_SettingsAndSound()
	{
		// A fresh install: the boot goes to the tutorial level, whose music, bike sound and crash sound play.
		Engine.LoadScene("Boot");
		// Steps until the boot scene has loaded another level, giving up after 600 frames.
		for (int i = 0; i < 600 && Application.loadedLevelName == "Boot"; i++) Engine.Frame();
		AudioClip track = new AudioClip();
		// bgClips and bikeClips are one array holding a single clip, so whatever the background
		// plays must be that clip.
		AudioControl level = Add<AudioControl>("LevelAudio", c => {
			c.backgroundSource = Obj("BG").AddComponent<AudioSource>(); c.bikeSource = Obj("BikeSound").AddComponent<AudioSource>();
			c.bgClips = c.bikeClips = new[] { track };
		});
		AudioDead dead = Add<AudioDead>("Dead", d => { d.source = d.gameObject.AddComponent<AudioSource>(); d.tracks = new[] { track }; });
		Engine.Frame();
		dead.PlayDeadSound();
		Assert.Equal("Level_07", Application.loadedLevelName);
		Assert.True(level.bikeSource != null);
		Assert.Same(track, level.backgroundSource.played.Single());
		Assert.Single(dead.source.played);
		// Clears the scene and the state before the settings part starts.
		Engine.Reset();

		// The keys are spelled as the scripts read them. Language 1 and quality 1 pick the second
		// and middle entries.
		PlayerPrefs.SetInt("Launguage", 1); PlayerPrefs.SetInt("Quallity", 1); PlayerPrefs.SetInt("Music", 1);
		GameObject canvas = Obj("Canvas");
		GameObject music = Obj("Music"); music.tag = "Music";
		CheckSound check = Add<CheckSound>("Sound", c => c.sound = music.AddComponent<AudioSource>());
		UICheckSound icon = Add<UICheckSound>("Icon", c => { c.on = Obj("on"); c.off = Obj("off"); });
		AudioMenu click = Add<AudioMenu>("Click", c => { c.source = c.gameObject.AddComponent<AudioSource>(); c.track = new AudioClip(); });
		GameObject musicPrefab = Prefab("Music", typeof(AudioSource), typeof(AudioDontDestroy));
		musicPrefab.tag = "Music";
		AudioControl control = Add<AudioControl>("Audio", c => c.MusicPrefab = musicPrefab);
		Settings settings = Add<Settings>("Settings", s => {
			s.canvas = canvas;
			s.items = new[] { Item(2, "Russian", "English"), Item(3, "Low", "Medium", "High"), Item(2, "Sticks", "Tilt") };
		}, canvas.transform);
		Engine.Frame();
		// Each list shows the entry at its stored index: English (1), Medium (1), and Sticks
		// (GameControllers unset, so 0).
		Assert.Equal(new[] { "English", "Medium", "Sticks" }, settings.items.Select(i => i.textBox.text));
		Assert.Equal(1f, check.sound.volume);
		Assert.True(icon.on.activeSelf);

		// Quality goes from 1 to 2 (High). Controls go back from 0 and wrap to 1 (Tilt), since
		// that list holds 2.
		settings.NextObject(1);
		settings.PrevObject(2);
		settings.gameObject.SetActive(false);
		// Disabling Settings stores the choices. Stored quality 2 shows up as engine quality level
		// 4.
		Assert.Equal(2, PlayerPrefs.GetInt("Quallity"));
		Assert.Equal(4, QualitySettings.level);
		Assert.Equal(1, PlayerPrefs.GetInt("GameControllers"));
		click.PlayClickSound();
		Assert.Single(click.source.played);

		// With sound off, the tagged music object is destroyed and Music is stored as 0. The click
		// count stays at one, so the click plays nothing.
		control.CheckAllSound(false);
		check.switchSound(0);
		Engine.Frame();
		Assert.True(music == null);
		Assert.Equal(0, PlayerPrefs.GetInt("Music"));
		click.PlayClickSound();
		Assert.Single(click.source.played);

		// Turning sound on makes a new tagged object from the music prefab within two frames. Its
		// AudioDontDestroy keeps it through the Level_01 load.
		control.CheckAllSound(true);
		Engine.Frames(2);
		GameObject again = GameObject.FindWithTag("Music");
		Engine.AddScene("Level_01", () => { });
		Engine.LoadScene("Level_01");
		Assert.True(again != null && again.activeInHierarchy);
	}

	[Fact]
	public void Job16_MenuTutorial()
	{
		GameObject canvas = Obj("Canvas"), shop = Obj("Shop", true, canvas.transform), old = Obj("Old");
		UISlides slides = Obj("Slides", false).AddComponent<UISlides>();
		// A factory, so each call builds a fresh tutor wired to the same shop, slides and old
		// object.
		Func<MenuTutor> menu = () => Add<MenuTutor>("Tutor", t => {
			t.rectTutor = Enumerable.Range(0, 4).Select(i => Obj("rect" + i, false, t.transform)).ToArray();
			t.objectForSibiling = Enumerable.Range(0, 4).Select(i => Obj("item" + i, true, canvas.transform).transform).ToArray();
			t.objectForCheckActive = new[] { shop };
			t.slides = slides;
			t.deleteObject = new[] { old };
		}, canvas.transform);
		// A player past the tutorial: the menu's tutor goes and its slides stay on.
		PlayerPrefs.SetInt("Tutor", 3);
		// Tutor 3 counts as done: after a frame the tutor is destroyed, the slides are enabled and
		// old is left alone.
		MenuTutor done = menu();
		Engine.Frame();
		Assert.True(done == null && slides.enabled && old != null);

		// Tutor 1 starts the tutorial. After one frame it is stored as 2, old is deleted, the
		// first rect shows and the slides are disabled.
		PlayerPrefs.SetInt("Tutor", 1);
		MenuTutor tutor = menu();
		Engine.Frame();
		Assert.Equal(2, PlayerPrefs.GetInt("Tutor"));
		Assert.True(old == null);
		Assert.True(tutor.rectTutor[0].activeSelf);
		Assert.False(slides.enabled);

		// Two presses stop at rect 1. Rect 2 shows only once the checked shop object goes
		// inactive.
		Key(KeyCode.Space);
		Key(KeyCode.Space);
		Assert.Equal(1, tutor.curRect);
		// Showing rect 2 also moves item 2 to the canvas's last sibling index.
		shop.SetActive(false);
		Engine.Frame();
		Assert.True(tutor.rectTutor[2].activeSelf);
		Assert.Equal(canvas.transform.childCount - 1, tutor.objectForSibiling[2].GetSiblingIndex());
		// Two more presses end the tutorial: the slides are enabled again and the tutor is
		// destroyed.
		Key(KeyCode.Space);
		Key(KeyCode.Space);
		Engine.Frame();
		Assert.True(slides.enabled);
		Assert.True(tutor == null);
	}

	[Fact]
	public void Job17_RateUsPrompt()
	{
		// With these counts the window is still hidden after 1400 frames and showing by 1600.
		PlayerPrefs.SetInt("OpenGame", 25); PlayerPrefs.SetInt("RateUs", 1);
		RateUs rate = Add<RateUs>("RateUs", r => r.rateUsObject = Obj("Window", false));
		Engine.Frames(1400);
		Assert.False(rate.rateUsObject.activeSelf);
		Engine.Frames(200);
		Assert.True(rate.rateUsObject.activeSelf);
		// Opening the page records a Play Store rating link.
		rate.OpenGooglePage();
		Assert.StartsWith("https://play.google.com/store/apps/details?id=", AndroidNativeUtility.LastOpenedRatingPage);

		// Once the prompt has been shown and the page opened, a new RateUs destroys itself within
		// a frame.
		RateUs next = Add<RateUs>("RateUs", r => r.rateUsObject = Obj("Window", false));
		Engine.Frame();
		Assert.True(next == null);
	}

	[Fact]
	public void Job18_PartnerLink()
	{
		// Cleared first, so the counts below include only this test's events.
		Analytics.Events.Clear();
		Riders riders = Add<Riders>("Riders");
		// After 101 frames the link has opened and two single-key events are logged, "Riders" then
		// "Riders 2 sec".
		riders.Click();
		Engine.Frames(101);
		Assert.StartsWith("http://riders.co/", Application.openedUrls.Last());
		Assert.Equal(new[] { "Riders", "Riders 2 sec" }, Analytics.Events.Select(e => e.Data.Keys.Single()));

		// The finally restores reachability even if one of the clicks throws.
		Application.internetReachability = NetworkReachability.NotReachable;
		try
		{
			riders.ClickOnLoading();
			riders.ClickOnChooseLocation();
		}
		finally { Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork; }
		Assert.EndsWith("-location", Application.openedUrls.Last());
		// Three events: the earlier "Riders 2 sec" and one for each offline click.
		Assert.Equal(3, Analytics.Events.Count(e => e.Data.ContainsKey("Riders No Internet") || e.Data.ContainsKey("Riders 2 sec")));
	}

	[Fact]
	public void Job19_GameOfBikeRoom()
	{
		// The local login always takes the first slot.
		Player.login = "me";
		UICreateRoomGOB room = Add<UICreateRoomGOB>("Room", r =>
			r.players = Enumerable.Range(0, 6).Select(i => new player { login = Txt(), go = Obj("slot" + i, false) }).ToArray());
		Engine.Frame();
		// Added before open; open clears this entry, so the list starts with "me".
		room.add("old", "id-old");
		room.gameObject.SetActive(false);
		room.open();
		// Six slots hold "me" and a to e. f does not fit, which is why checkLogin("f") is false.
		foreach (string name in new[] { "a", "b", "c", "d", "e", "f" }) room.add(name, "id-" + name);
		Assert.True(room.gameObject.activeSelf);
		Assert.Equal(new[] { "me", "a", "b", "c", "d", "e" }, room.players.Select(p => p.login.text));
		Assert.True(room.players[5].go.activeSelf);
		Assert.Equal("id-e", room.players[5].deviceID);
		Assert.True(room.checkLogin("me") && room.checkLogin("c"));
		Assert.False(room.checkLogin("f"));
	}

	[Fact]
	public void Job20_PhotoMode()
	{
		// Each AnimManager gets count AnimUI scripts, each moving its own panel to (0, 10).
		AnimManager Anim(int count) => Add<AnimManager>("Anim", m => m.anim = Enumerable.Range(0, count).Select(i => Add<AnimUI>("ui", a => {
			a.objectAnimation = new GameObject("panel", typeof(RectTransform)).transform as RectTransform;
			a.endPosition = new Vector2(0, 10);
		})).ToArray());
		GameObject platform = Obj("Platform");
		PhotoRotation rotation = Add<PhotoRotation>("Rotate", r => r.platformRotation = platform);
		rotation.gameObject.SetActive(false);
		PhotoUI photo = Add<PhotoUI>("Photo", p => { p.closeUI = Anim(3); p.openUI = Anim(1); p.rotatePlatformScript = rotation.gameObject; p.button = Obj("Button"); });

		photo.closeUI.Enable();
		Engine.Frame();
		Assert.True(rotation.gameObject.activeSelf);
		// A 100-pixel sideways drag turns the platform to 350 degrees. The next frame, with no
		// touch, takes it on to 340.
		Input.touches = new[] { new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(100, 0) } };
		Engine.Frame();
		Input.touches = new Touch[0];
		Assert.Equal(350f, platform.transform.localEulerAngles.y, 2);
		Engine.Frame();
		Assert.Equal(340f, platform.transform.localEulerAngles.y, 2);

		// After the open animation and photo.Enable, the rotation script and the button are off
		// within 100 frames.
		Engine.Frames(100);
		photo.openUI.Enable();
		photo.Enable();
		Engine.Frames(100);
		Assert.False(rotation.gameObject.activeSelf);
		Assert.False(photo.button.activeSelf);

		// LeftShift writes one screenshot, whose name ends in _ScreenShot_0.png, into the
		// Screenshot folder.
		Add<ScreenShot>("Shot");
		Key(KeyCode.LeftShift);
		Assert.Single(Directory.GetFiles(Path.Combine(Application.persistentDataPath, "Screenshot"), "*_ScreenShot_0.png"));
	}

	LevelEditor Editor(bool build)
	{
		// Only the first call in a test makes the pieces, so part i is always piece i in holder
		// order.
		if (prefabs == null) for (int i = 0; i < 4; i++) Prefab("piece" + i);
		return Add<LevelEditor>("Editor", e => {
			e.build = build;
			e.parts = prefabs.transform.Cast<Transform>().Select(t => new figure { name = t.name, prefab = t.gameObject }).ToArray();
			e.mover = Obj("Mover");
			e.rootObject = Obj("Root").transform;
			e.deltaPos = 5;
		});
	}
	/// <summary>
	/// Names under the root in child order, which is the order the pieces were placed.
	/// </summary>
	static string[] Pieces(LevelEditor e) { return e.rootObject.Cast<Transform>().Select(t => t.name).ToArray(); }

	[Fact]
	public void Job30_LevelEditor()
	{
		LevelEditor editor = Editor(true);
		Engine.Frame();
		// Two drops move the mover 5 (deltaPos) to the left each time: 0 - 5 - 5 = -10.
		editor.chooseObject(3);
		editor.dropObject(true);
		Engine.Frames(40);
		editor.chooseObject(1);
		editor.dropObject(true);
		Engine.Frames(40);
		Assert.Equal(-10f, editor.mover.transform.position.x, 3);
		editor.saveMap(1);

		LevelEditor play = Editor(false);
		Engine.Frame();
		// The play-mode editor reads the saved map back, so the pieces come out in drop order.
		Assert.Equal(new[] { "piece3(Clone)", "piece1(Clone)" }, Pieces(play));
	}

	[Fact]
	public void Job31_RecordingHandEditing()
	{
		parse rec = Obj("Recording").AddComponent<parse>();
		// Three frames along x with a 90-degree turn. content starts empty, for HandSetData to
		// fill.
		rec.result = Enumerable.Range(0, 3).Select(i => new Data { bikePos = new Vector3(i, 0, 0), bikeRot = new Vector3(0, 90, 0), ride = 1 }).ToArray();
		rec.content = new Data[3];
		rec.handSet = true;
		// A waypoint is made for each frame, named by its index. content takes the same Data
		// objects as result.
		HandSetData hand = Add<HandSetData>("GUI", h => { h.tag = "GUI"; h.Parse = rec; h.prefab = Prefab("Waypoint", typeof(HandSetWaypoints)); });
		// The left hand is moved by the offset: up one unit and turned 30 degrees about z.
		Add<TargetOffsets>("Offsets", t => t.leftHand = new TargetOffset { posOffset = Vector3.up, rotOffset = new Vector3(0, 0, 30) });
		HandOffsetLeft left = Add<HandOffsetLeft>("LeftHand");
		CompareAnimRig rig = Add<CompareAnimRig>("Rig", r => { r.animPose = new[] { Obj("anim").transform }; r.ikPose = new[] { Obj("ik").transform }; });
		rig.animPose[0].localRotation = Quaternion.Euler(0, 45, 0);
		// Traces y (axis 1) from 0 to 3 over frames 0 to 3, so frame 2 gets 0 + 3 × 2 / 3 = 2.
		Add<SetPointsToTrace>("Trace", s => { s.position = true; s.axis = 1; s.startNum = 0; s.endNum = 3; s.startValue = 0; s.finishValue = 3; });
		Engine.Frames(2);
		Assert.Equal(new Vector3(2, 0, 0), GameObject.Find("2").transform.position);
		Assert.Same(rec.result[1], rec.content[1]);
		Assert.Equal(Vector3.up, left.transform.position);
		Assert.Equal(30f, left.transform.eulerAngles.z, 2);

		// After J and holding U, frame 2 is at y 2 and its 90-degree turn is unchanged.
		Key(KeyCode.J);
		Input.Press(KeyCode.U);
		Engine.Frame();
		Assert.Equal(new Vector3(2, 2, 0), rec.result[2].bikePos);
		Assert.Equal(90f, rec.result[2].bikeRot.y, 2);
		rig.enabled = false;
		// The ik pose now holds the anim pose's 45-degree turn.
		Assert.Equal(45f, rig.ikPose[0].localEulerAngles.y, 2);
	}

	[Fact]
	public void Job32_EncryptedXml()
	{
		string path = Path.Combine(Application.persistentDataPath, "game.xml");
		XMLParse xml = Add<XMLParse>("Xml");
		// setXml returns true for this declared document. Values and attributes are read by XPath.
		Assert.True(xml.setXml("<?xml version=\"1.0\"?><game><cash cur=\"usd\">10</cash></game>"));
		Assert.Equal("10", xml.getValue("/game/cash"));
		Assert.Equal("usd", xml.getAttributes("/game/cash", "cur"));
		xml.setValue("/game/cash", "25");
		xml.Save(path);
		// The saved file does not hold the XML as plain text.
		Assert.DoesNotContain("<game>", File.ReadAllText(path));

		XMLParse read = Add<XMLParse>("Xml");
		// Loading runs as a coroutine, so one frame is stepped before reading.
		read.StartCoroutine(read.loadXml(path));
		Engine.Frame();
		Assert.Equal("25", read.getValue("/game/cash"));
	}

	// The settings' choices wrap round, the language shows on reopening, and the stored keys rule the
	// sound and quality objects of the next screens.
	[Fact]
	public void Settings_WrapAndStoredChoices()
	{
		// Language 1, quality 2 (High) and sound on.
		PlayerPrefs.SetInt("Launguage", 1); PlayerPrefs.SetInt("Quallity", 2); PlayerPrefs.SetInt("Music", 1);
		PlayerPrefs.SetString("LevelForLoad", "Level_03");
		Settings settings = Add<Settings>("Settings", s => {
			s.canvas = Obj("Canvas");
			s.items = new[] { Item(2, "Russian", "English"), Item(3, "Low", "Medium", "High"), Item(2, "Sticks", "Tilt") };
		});
		// Quality 2 wraps to 0 (Low) with a count of 3, and language 1 goes to 0 (Russian).
		settings.NextObject(1);
		settings.NextObject(0);
		Assert.Equal("Low", settings.items[1].textBox.text);
		// Disabling stores quality 0, which becomes engine level 0.
		settings.gameObject.SetActive(false);
		Assert.Equal(0, QualitySettings.level);
		settings.gameObject.SetActive(true);
		// Re-enabled with language 0, each list shows its "ru " names.
		Assert.Equal(new[] { "ru Russian", "ru Low", "ru Sticks" }, settings.items.Select(i => i.textBox.text));

		UISwitch toggle = Add<UISwitch>("Switch", u => { u.@object = new[] { Obj("on") }; u.state = new[] { true }; });
		// Flips the stored true state, so the object is hidden.
		toggle.ChangeState(0);
		Assert.False(toggle.@object[0].activeSelf);
		Engine.AddScene("Level_03", () => { });
		Engine.AddScene("Level_00", () => { });
		// A level's single track plays; two never play the same one twice in a row.
		AudioChangeTrack one = Add<AudioChangeTrack>("OneTrack", a => { a.gameObject.AddComponent<AudioSource>(); a.track = new[] { new AudioClip() }; });
		Engine.LoadScene("Level_03");
		// Runs on a task with a five-second limit, so frames that never return fail the test
		// instead of hanging it.
		Assert.True(System.Threading.Tasks.Task.Run(() => Engine.Frames(3)).Wait(5000));
		Assert.Same(one.track[0], one.GetComponent<AudioSource>().played[0]);
		Engine.LoadScene("Level_00");
		Engine.Frame();
		// With two tracks, the first one played in Level_03 is track 1. The script is gone after
		// going back to Level_00.
		AudioChangeTrack tracks = Add<AudioChangeTrack>("Tracks", a => { a.gameObject.AddComponent<AudioSource>(); a.track = new[] { new AudioClip(), new AudioClip() }; });
		Engine.LoadScene("Level_03");
		Engine.Frames(3);
		Assert.Same(tracks.track[1], tracks.GetComponent<AudioSource>().played[0]);
		Engine.LoadScene("Level_00");
		Engine.Frame();
		Assert.True(tracks == null);

		// With Music 0 and low quality, the heavy object is destroyed, both settings and the icon
		// show off, and the kept music object goes at the next load.
		PlayerPrefs.SetInt("Music", 0);
		UISetSetting shown = Add<UISetSetting>("Shown", u => u.settings = new[] { new setting { on = Obj("on"), off = Obj("off", false) }, new setting { on = Obj("on"), off = Obj("off", false) } });
		shown.QualityLow();
		UICheckSound icon = Add<UICheckSound>("Icon", c => { c.on = Obj("on"); c.off = Obj("off", false); });
		GameObject heavy = Add<DisableOnLowQuality>("Grass").gameObject;
		AudioDontDestroy kept = Add<AudioDontDestroy>("Music");
		Engine.Frames(2);
		Assert.True(heavy == null);
		Assert.True(shown.settings.All(s => s.off.activeSelf && !s.on.activeSelf) && icon.off.activeSelf);
		Engine.LoadScene("Level_00");
		Assert.True(kept == null);
	}

	// A map built with replaced choices is saved as its ids, read back in play mode in the same order
	// and spacing, and saved again unchanged; a map never saved loads nothing.
	[Fact]
	public void LevelEditor_SavedMapReadBack()
	{
		LevelEditor editor = Editor(true);
		Engine.Frame();
		// Choosing 1 and then id replaces the choice, so only ids 2, 0 and 3 are dropped.
		foreach (int id in new[] { 2, 0, 3 })
		{
			editor.chooseObject(1);
			editor.chooseObject(id);
			editor.dropObject(true);
			Engine.Frames(40);
		}
		editor.saveMap(1);
		// The map is saved as one line of ids joined by "|".
		Assert.Equal("2|0|3", File.ReadAllLines(Path.Combine(Application.persistentDataPath, "L1.kod")).Single());

		LevelEditor play = Editor(false);
		Engine.Frame();
		Assert.Equal(new[] { "piece2(Clone)", "piece0(Clone)", "piece3(Clone)" }, Pieces(play));
		float[] x = play.rootObject.Cast<Transform>().Select(t => t.position.x).ToArray();
		// Read back, the pieces keep the editor's 5-unit spacing, each one further left.
		Assert.Equal(new[] { -5f, -5f }, new[] { x[1] - x[0], x[2] - x[1] });
		play.saveMap(2);
		Assert.Equal("2|0|3", File.ReadAllText(Path.Combine(Application.persistentDataPath, "L2.kod")).Trim());

		// With the file gone, the play editor places nothing.
		File.Delete(Path.Combine(Application.persistentDataPath, "L1.kod"));
		LevelEditor empty = Editor(false);
		Engine.Frame();
		Assert.Empty(Pieces(empty));
	}

	// The saved file reads back in any script; a missing file or text that is not XML leaves what was
	// there; nothing is read from an empty document.
	[Fact]
	public void EncryptedXml_ReadBack()
	{
		string path = Path.Combine(Application.persistentDataPath, "profile.xml");
		XMLParse xml = Add<XMLParse>("Xml");
		// Before any document is set, reads give null, setValue changes nothing and the text is
		// empty.
		Assert.Null(xml.getValue("/p/name"));
		xml.setValue("/p/name", "x");
		Assert.Equal("", xml.getXmlText());
		Assert.True(xml.setXml("<?xml version=\"1.0\" encoding=\"utf-8\"?><p><name>Гонщик ü</name></p>"));
		// Text without a declaration and null are both refused, and the first document stays.
		Assert.False(xml.setXml("<p><name>other</name></p>"));
		Assert.False(xml.setXml(null));
		xml.Save(path);

		// A missing file leaves the loaded document unchanged.
		xml.StartCoroutine(xml.loadXml(path + ".missing"));
		Engine.Frame();
		Assert.Equal("Гонщик ü", xml.getValue("/p/name"));
		XMLParse read = Add<XMLParse>("Xml");
		read.StartCoroutine(read.loadXml("file://" + path));
		Engine.Frame();
		Assert.Equal(xml.getXmlText(), read.getXmlText());
		Assert.Null(Crypt.Encrypt(""));
	}
}
