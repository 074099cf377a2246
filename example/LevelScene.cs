/*
 * Builds a level scene in code. A single "GUI" object collects the ride's components, and
 * LevelParts builds the canvases, sticks, bikes, track triggers and end screens that those
 * components reference. The recording is loaded first because its frame count sizes the
 * controller's per-frame arrays, and its bike positions and wheel contact decide where the
 * triggers go. All wiring is done by direct field assignment. The LevelParts helpers build
 * everything on top of Ui, Label and Part.
 */
using UnityEngine;
using UnityEngine.UI;
using RootMotion.FinalIK;

public static partial class Scenes
{
	// A level scene as the editor holds it: the "GUI" object with the ride's scripts, the cameras, the
	// seven bikes (inactive; ControllerStates keeps the chosen one), the canvases with the sticks and the
	// end screens, the intro camera, and the track's triggers in a prefab that Restart puts in the scene.
	// Level_07 adds the ride tutorial (Tutor).
	public static void Level(string scene)
	{
		GameObject gui = new GameObject("GUI");
		gui.tag = "GUI";
		ControllerStates cont = gui.AddComponent<ControllerStates>();
		parse rec = gui.AddComponent<parse>();
		rec.Load(scene); // read here too, to place the triggers on the recorded path
		// One entry per recorded frame: this count sizes GOBTrickData and GOBJPosData, and frames
		// - 6 becomes the bound for the trigger scan.
		int frames = rec.result.Length;
		cont.Parse = rec;
		cont.skill = gui.AddComponent<SkillOnGame>();
		// Opens every trick at tier 1 on this component before the ride uses it.
		LevelParts.Skills(cont.skill);
		// Three slots, the same count each jump trigger gets for its own lookAt points.
		cont.lookAt = new Transform[3];
		cont.GOBTrickData = new int[frames];
		cont.GOBJPosData = new int[frames];
		Damage damage = gui.AddComponent<Damage>();
		damage.collisionsVelocity = new float[5];
		MissionOnLevel mission = gui.AddComponent<MissionOnLevel>();
		// Only "Level_11" gets 11. Every other scene, Level_07 included, gets 6, so MissionOnLevel
		// reads "LevelOnMission_6" and "CompleteMission_n_6".
		mission.level = scene == "Level_11" ? 11 : 6;
		mission.missions = LevelParts.Missions();
		Score score = gui.AddComponent<Score>();
		score.mission = mission;
		UnityAds ads = gui.AddComponent<UnityAds>();

		GameObject cam = new GameObject("Main Camera", typeof(Camera));
		cam.tag = "MainCamera";
		cont.camView = cam.transform;
		// The first-person camera is built disabled, so the Main Camera is the one that renders at
		// the start.
		cont.camObj = new GameObject("FirstViewCamera", typeof(Camera));
		cont.camObj.SetActive(false);

		// The canvas: the ride's screen (hidden until the start), the tap prompt and the end screens.
		Transform canvas = new GameObject("Canvas", typeof(RectTransform)).transform;
		GameObject play = LevelParts.Ui("GamePlay", canvas, false);
		cont.gamePlayRect = play;
		// The stick centres sit 200 px in from each side of a 1280-wide layout (1280 - 200 =
		// 1080). With a 300 px width, they span x 50..350 and 930..1230.
		cont.L = LevelParts.Stick("JoystickLeft", play.transform, 200);
		cont.R = LevelParts.Stick("JoystickRight", play.transform, 1080);
		ChangeJoystick joy = play.AddComponent<ChangeJoystick>();
		joy.cont = cont;
		// GetChild(0) finds the "Center" image, because Stick creates it as the stick's only
		// child; adding an earlier child there would change what this finds.
		joy.centerJoyLeft = cont.L.transform.GetChild(0).GetComponent<Image>();
		joy.centerJoyRight = cont.R.transform.GetChild(0).GetComponent<Image>();
		score.scre = LevelParts.Label("Score", play.transform, "0");
		score.text = LevelParts.Label("TrickName", play.transform, "");
		score.comboText = LevelParts.Label("Combo", play.transform, "");

		Energy energy = gui.AddComponent<Energy>();
		cont.E = energy;
		energy.cont = cont;
		// The bar itself is active, but its Red background and the four Regen marks below start
		// hidden.
		GameObject bar = LevelParts.Ui("Energy", play.transform, true);
		energy.image = bar.AddComponent<Image>();
		energy.bgRed = LevelParts.Ui("Red", bar.transform, false).AddComponent<Image>();
		energy.imageEnergytics = new GameObject[4];
		for (int i = 0; i < 4; i++) energy.imageEnergytics[i] = LevelParts.Ui("Regen" + i, bar.transform, false);

		CheckAngleSpin check = gui.AddComponent<CheckAngleSpin>();
		check.image = LevelParts.Ui("SpinBar", play.transform, false).AddComponent<Image>();
		check.text = new Text[] { LevelParts.Label("SpinName", play.transform, "") };

		cont.tapToRect = LevelParts.Ui("TapToStart", canvas, true);
		LevelParts.Label("Text", cont.tapToRect.transform, "TAP TO START");
		// The finish screen gets the same Score and UnityAds instances as the rest of the GUI
		// object.
		cont.endLevelRect = LevelParts.Finish(canvas, score, ads);
		cont.deathRect = LevelParts.Crash("Death", canvas);
		// Both crash screens come from the same builder and differ only in their names.
		cont.secondDeathRect = LevelParts.Crash("SecondDeath", canvas);

		Restart restart = gui.AddComponent<Restart>();
		restart.cont = cont;
		restart.dmg = damage;
		restart.ad = ads;
		// Ten slots, but only the current scene's slot gets filled; every other slot stays null.
		restart.prefabTrigger = new GameObject[10];
		GameObject assets = new GameObject("Prefabs");
		// While it is inactive, everything parented under it, including the trigger set, is
		// inactive in the hierarchy, so its colliders do not act.
		assets.SetActive(false);
		// Example: a recording of 1000 frames gives last = 994. The jump scan then runs frames
		// 60..993, and the end trigger goes at frame 979's bike position.
		GameObject triggers = LevelParts.Triggers(rec, assets.transform, frames - 6);
		if (scene == "Level_07") restart.prefabTrigger[6] = triggers;
		if (scene == "Level_11") restart.prefabTrigger[9] = triggers;

		cont.bike = new Bike[7];
		// Index i holds bike number i + 1, named Bike1..Bike7.
		for (int i = 0; i < 7; i++) cont.bike[i] = LevelParts.Bike(i + 1, cont);

		// The intro camera flies in on a first load; its tap button ends it (e.CheckEnd).
		GameObject intro = new GameObject("Intro");
		e fly = intro.AddComponent<e>();
		fly.startTransform = new GameObject("IntroStart").transform;
		// Both intro points are placed relative to the first recorded camera position, so they
		// follow wherever the recording starts: the start is offset (+20, +15, +20) and the target
		// (+5, +5, +5).
		fly.startTransform.position = rec.resultCam[0].pos + new Vector3(20, 15, 20);
		fly.targetTransform = new GameObject("IntroTarget").transform;
		fly.targetTransform.position = rec.resultCam[0].pos + new Vector3(5, 5, 5);
		// The tap button starts inactive and is reachable only through the list assigned below.
		GameObject go = LevelParts.Ui("IntroTap", canvas, false);
		go.AddComponent<Button>().onClick.AddListener(fly.CheckEnd);
		fly.@object = new GameObject[] { go };

		// Only Level_07 gets the tutorial objects.
		if (scene == "Level_07") LevelParts.Tutorial(cont, restart, canvas, energy);
	}
}

// The parts of a level scene.
static class LevelParts
{
	/// <summary>
	/// Passing false to SetParent keeps the local layout instead of preserving the world position.
	/// </summary>
	public static GameObject Ui(string name, Transform parent, bool active)
	{
		GameObject go = new GameObject(name, typeof(RectTransform));
		go.transform.SetParent(parent, false);
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// Labels are always created active, even under an inactive parent.
	/// </summary>
	public static Text Label(string name, Transform parent, string text)
	{
		Text t = Ui(name, parent, true).AddComponent<Text>();
		t.text = text;
		return t;
	}

	/// <summary>
	/// A plain Transform, not a RectTransform, placed by local position under its parent.
	/// </summary>
	static Transform Part(string name, Transform parent, Vector3 local)
	{
		Transform t = new GameObject(name).transform;
		t.SetParent(parent, false);
		t.localPosition = local;
		return t;
	}

	// A stick of 300 x 300 pixels, its centre at (x, 200) on a 1280 x 720 screen.
	public static JoystickJAVA Stick(string name, Transform parent, float x)
	{
		GameObject go = Ui(name, parent, true);
		((RectTransform)go.transform).sizeDelta = new Vector2(300, 300);
		// This is a local position, so it is relative to the parent GamePlay object.
		go.transform.localPosition = new Vector3(x, 200, 0);
		go.AddComponent<Image>();
		// Center must stay the stick's first and only child; Level reads it with GetChild(0).
		Ui("Center", go.transform, true).AddComponent<Image>();
		// The stick component is added last, after the size is set; it casts its transform to
		// RectTransform, which Ui provides.
		return go.AddComponent<JoystickJAVA>();
	}

	// Every trick open at its first tier.
	public static void Skills(SkillOnGame s)
	{
		// These chained assignments give every listed trick the value 1.
		s.flip = s.threesixty = s.flatspin = s.xup = s.barspin = s.nohand = s.tailwhip = s.superman = s.tobogann = 1;
		s.tuck_no_hand = s.cliffhanger = s.nacnac = s.tabletop = s.unturn = s.nothing = s.decade = s.nfcancan = 1;
		s.turndown = s.cancan = s.grizzly = s.bikeflip = s.nothingfront = s.tiregrab = 1;
	}

	// The level's three tiers of four missions: tricks (by number), a score, spins (by number).
	public static trickOnMission[] Missions()
	{
		// Entry i lines up with names[i], and null marks a score mission.
		int[][] tricks = { new[] { 1 }, null, new[] { 10 }, new[] { 2, 3 }, new[] { 1, 1 }, null, new[] { 12 }, new[] { 4 }, new[] { 5 }, null, new[] { 11 }, new[] { 10, 10 } };
		string[] names = { "Do an X-up", "Score 1000", "Do a backflip", "Barspin and no hander", "Two X-ups", "Score 3000", "Do a 360", "Do a tailwhip", "Do a superman", "Score 6000", "Do a frontflip", "Two backflips" };
		var list = new trickOnMission[12];
		// Worked examples: i = 1 (null) gives type 1 with a 1000 score. i = 2 ({10}) gives type 2,
		// a spin mission. i = 4 ({1, 1}) gives type 0 and needs trick 1 twice. i = 9 gives type 1
		// with 6000. Non-score entries also get 6000, but that value is only read for type 1.
		for (int i = 0; i < 12; i++)
			list[i] = new trickOnMission { nameTrick = names[i], trick = tricks[i] ?? new int[0], typeMission = tricks[i] == null ? 1 : i == 2 || i == 6 || i == 10 || i == 11 ? 2 : 0, scoreOnLevel = i == 1 ? 1000 : i == 5 ? 3000 : 6000 };
		return list;
	}

	/// <summary>
	/// Shorthand for a TrickSetting with the given energy and speed, in that order.
	/// </summary>
	static TrickSetting T(float energy, float speed) { return new TrickSetting { energy = energy, speed = speed }; }

	// A bike with its rider, and the crash doubles that take their place (outside the bike).
	public static Bike Bike(int n, ControllerStates cont)
	{
		GameObject body = new GameObject("Bike" + n);
		body.tag = "Player";
		body.AddComponent<Rigidbody>();
		body.AddComponent<BoxCollider>().size = new Vector3(0.6f, 1.2f, 1.8f);
		// The fork sits at (0, 0.6, 0.5) in bike space, and the front wheel mesh is placed
		// relative to the fork.
		Transform fork = Part("Fork", body.transform, new Vector3(0, 0.6f, 0.5f));
		Transform wf = Part("WheelFMesh", fork, new Vector3(0, -0.3f, 0.2f));
		Transform wr = Part("WheelRMesh", body.transform, new Vector3(0, 0.3f, -0.5f));
		Bike b = new Bike { steer = 0, rbody = body.transform };
		// The WheelF collider is parented to the body, not the fork, so the mesh's local value
		// lands at (0, -0.3, 0.2) in body space. The mesh itself is at (0, 0.3, 0.7). WheelR does
		// match its mesh, because both sit under the body.
		b.WheelF = Part("WheelF", body.transform, wf.localPosition).gameObject.AddComponent<WheelCollider>();
		b.WheelR = Part("WheelR", body.transform, wr.localPosition).gameObject.AddComponent<WheelCollider>();
		RigidbodyBike rb = body.AddComponent<RigidbodyBike>();
		rb.cont = cont; rb.fork = fork; rb.WFmesh = wf; rb.WRmesh = wr;
		body.AddComponent<kontruklon>();
		SoundWheel sound = body.AddComponent<SoundWheel>();
		sound.HubSource = body.AddComponent<AudioSource>();
		// Both curves rise from 0 to 300. At an input of 150, volume is 0.5 and pitch is 1.0.
		sound.VolumeCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(300, 1));
		sound.PitchCurve = new AnimationCurve(new Keyframe(0, 0.5f), new Keyframe(300, 1.5f));
		HUDSpeed hud = Part("Speed", body.transform, new Vector3(0, 1.5f, 0)).gameObject.AddComponent<HUDSpeed>();
		// The label reads the same Rigidbody that was added to the body above.
		hud.cont = cont; hud.rigibody = body.GetComponent<Rigidbody>(); hud.speed = hud.gameObject.AddComponent<TextMesh>();

		// The rider: poses, hands, the head's look and the ragdoll switch.
		GameObject rider = Part("Rider", body.transform, Vector3.zero).gameObject;
		rider.tag = "Characters";
		Transform man = Part("Man", rider.transform, new Vector3(0, 1, 0));
		// Pelvis, Spine and Head are stacked at heights 0, 0.4 and 0.8 inside Man. Man itself is 1
		// above the rider.
		Transform[] bones = { Part("Pelvis", man, Vector3.zero), Part("Spine", man, new Vector3(0, 0.4f, 0)), Part("Head", man, new Vector3(0, 0.8f, 0)) };
		BipedIK ik = rider.AddComponent<BipedIK>();
		Trick tr = body.AddComponent<Trick>();
		tr.fork = fork; tr.IK2 = ik;
		tr.def = new TrickIK { IK = ik, energy = 0, speed = 3 };
		tr.manual1 = new TrickPelvis { pelvis = bones[0] };
		// Both manuals drive the same pelvis bone.
		tr.nosemanual1 = new TrickPelvis { pelvis = bones[0] };
		// The arguments are energy first, then speed.
		tr.flip = T(30, 1); tr.frontflip = T(35, 1); tr.spin = T(20, 1);
		tr.xup = T(10, 2); tr.barspin = T(15, 2); tr.no_hand = T(12, 2); tr.tailwhip = T(20, 1.5f); tr.superman = T(25, 1.2f);
		tr.tobogann = T(15, 2); tr.tuck_no_hand = T(15, 2); tr.cliffhanger = T(25, 1.2f); tr.nacnac = T(15, 2); tr.tabletop = T(15, 2);
		tr.unturn = T(18, 1.5f); tr.nothing = T(30, 1); tr.decade = T(35, 1); tr.nfcancan = T(25, 1.5f); tr.turndown = T(20, 1.5f);
		tr.cancan = T(15, 2); tr.grizzly = T(30, 1.2f); tr.bikeflip = T(40, 1); tr.nothingfront = T(35, 1); tr.tiregrab = T(25, 1.5f);
		b.tr = tr;

		HandPoserSwitch hands = rider.AddComponent<HandPoserSwitch>();
		hands.cont = cont;
		hands.right = Part("HandR", man, new Vector3(0.3f, 0.6f, 0.4f)).gameObject.AddComponent<HandPoser>();
		hands.left = Part("HandL", man, new Vector3(-0.3f, 0.6f, 0.4f)).gameObject.AddComponent<HandPoser>();
		hands.def = Poser("Def", man); hands.open = Poser("Open", man); hands.tobogann = Poser("Tobogann", man); hands.tabletop = Poser("Tabletop", man);
		AnimationMan anim = rider.AddComponent<AnimationMan>();
		anim.cont = cont;
		rider.AddComponent<Animation>();
		anim.hand = new AnimationClip { name = "hand", length = 0.5f };
		AudioTrick audio = rider.AddComponent<AudioTrick>();
		audio.cont = cont;
		audio.source = rider.AddComponent<AudioSource>();
		audio.trickClip = new AudioClip[15];
		// Fifteen clips are named trick0..trick14.
		for (int i = 0; i < 15; i++) audio.trickClip[i] = new AudioClip { name = "trick" + i };
		LookJump look = rider.AddComponent<LookJump>();
		// The default look target is 3 ahead of the rider, at head height.
		look.cont = cont; look.bike = tr; look.def_head = Part("LookTarget", man, new Vector3(0, 0.8f, 3));
		ManController pose = rider.AddComponent<ManController>();
		pose.pelvis = bones[0]; pose.spine = bones[1];
		Transform poses = Part("Poses", rider.transform, Vector3.zero);
		// Each pose gets its own pelvis/spine pair under Poses.
		pose.vkat = Pair(poses, "Vkat"); pose.jump = Pair(poses, "Jump"); pose.land = Pair(poses, "Land"); pose.flip = Pair(poses, "Flip");
		pose.front = Pair(poses, "Front"); pose.flat = Pair(poses, "Flat"); pose.cork = Pair(poses, "Cork"); pose.bunny = Pair(poses, "Bunny");

		// The ragdoll root is separate from the bike and starts inactive.
		GameObject ragdoll = new GameObject("RiderCrash" + n);
		ragdoll.SetActive(false);
		CrashReplace crash = rider.AddComponent<CrashReplace>();
		crash.man = bones;
		crash.replacementMan = new Transform[3];
		for (int i = 0; i < 3; i++)
		{
			// Each copy keeps the name of bones[i] and the same index, so crash.man[i] pairs with
			// replacementMan[i].
			crash.replacementMan[i] = Part(bones[i].name, ragdoll.transform, Vector3.zero);
			crash.replacementMan[i].gameObject.AddComponent<Rigidbody>();
		}

		Dead dead = body.AddComponent<Dead>();
		dead.cont = cont;
		// Five parts: body, fork, front wheel mesh, rear wheel mesh, and the Bars made here under
		// the fork.
		dead.bike = new Transform[] { body.transform, fork, wf, wr, Part("Bars", fork, new Vector3(0, 0.4f, 0)) };
		GameObject wreck = new GameObject("BikeCrash" + n);
		wreck.SetActive(false);
		// Six slots: the first five mirror dead.bike by index, and the last holds the wreck's
		// root.
		dead.ReplacementBike = new Transform[6];
		for (int i = 0; i < 5; i++)
		{
			dead.ReplacementBike[i] = Part(dead.bike[i].name, wreck.transform, Vector3.zero);
			dead.ReplacementBike[i].gameObject.AddComponent<Rigidbody>();
			// numCollider is the same index the part has in dead.bike.
			dead.bike[i].gameObject.AddComponent<TriggerDamage>().numCollider = i; // the ride's hits
		}
		dead.ReplacementBike[5] = wreck.transform;
		b.dead = dead;

		// Every bike is returned inactive, so all seven start hidden.
		body.SetActive(false);
		return b;
	}

	static Transform[] Pair(Transform parent, string name)
	{
		// Index 0 is the pose's pelvis target and index 1 its spine target.
		return new Transform[] { Part(name + "Pelvis", parent, new Vector3(0, 0.9f, -0.1f)), Part(name + "Spine", parent, new Vector3(0, 1.3f, 0)) };
	}

	static TargetPoser Poser(string name, Transform man)
	{
		// Both hand targets start at Man's origin.
		return new TargetPoser { speed = 3, rightTarget = Part(name + "R", man, Vector3.zero), leftTarget = Part(name + "L", man, Vector3.zero) };
	}

	// The track's triggers: a jump trigger on the run-up of each recorded jump (both wheels still
	// down) and the end trigger 15 frames before the level's last frame.
	public static GameObject Triggers(parse rec, Transform assets, int last)
	{
		GameObject root = new GameObject("Triggers");
		root.transform.SetParent(assets, false);
		// A takeoff is a front wheel that is grounded at i - 1 and airborne at i. Example: contact
		// 1 at frame 199 and 0 at 200 gives trigger Jump200 at frame 192's bike position. Takeoffs
		// before frame 61 are not scanned.
		for (int i = 60; i < last; i++)
			if (rec.result[i - 1].WheelFGround == 1 && rec.result[i].WheelFGround == 0)
			{
				TriggerJump jump = Box("Jump" + i, root.transform, rec.result[i - 8].bikePos, new Vector3(4, 4, 1)).AddComponent<TriggerJump>();
				jump.distance_jump = 3;
				jump.lookAt = new Transform[3];
				// The look points come from frames i, i + 20 and i + 40. Subtracting the trigger's
				// own position places each child on the recorded bike position, as long as the
				// trigger root and Prefabs stay at the origin, unrotated.
				for (int k = 0; k < 3; k++) jump.lookAt[k] = Part("Look" + k, jump.transform, rec.result[i + 20 * k].bikePos - rec.result[i - 8].bikePos);
			}
		// The end trigger is larger (10 x 10 x 2) than the 4 x 4 x 1 jump triggers.
		Box("End", root.transform, rec.result[last - 15].bikePos, new Vector3(10, 10, 2)).AddComponent<TriggerEnd>();
		return root;
	}

	static GameObject Box(string name, Transform parent, Vector3 position, Vector3 size)
	{
		GameObject go = Part(name, parent, position).gameObject;
		BoxCollider box = go.AddComponent<BoxCollider>();
		// Marked as a trigger, so it reports overlaps instead of blocking the bike.
		box.isTrigger = true;
		box.size = size;
		return go;
	}

	// The finish screen: the rows of the result list (icon, title, score, cash) and its second part.
	public static GameObject Finish(Transform canvas, Score score, UnityAds ads)
	{
		GameObject rect = Ui("EndLevel", canvas, false);
		UIFinishLevel finish = rect.AddComponent<UIFinishLevel>();
		finish.ads = ads;
		finish.title = Label("Title", rect.transform, "");
		finish.root = (RectTransform)Ui("Root", rect.transform, true).transform;
		finish.rootList = Ui("List", finish.root, true).transform;
		for (int i = 0; i < 7; i++)
		{
			// Only Row0 starts visible.
			Transform row = Ui("Row" + i, finish.rootList, i == 0).transform;
			for (int k = 0; k < 6; k++)
				if (k % 2 == 1) Label("Cell" + k, row, "");
				else Ui("Cell" + k, row, k != 0);
		}
		finish.substrate = (RectTransform)Ui("Substrate", rect.transform, true).transform;
		// The substrate holds five labels, Cell0..Cell4.
		for (int k = 0; k < 5; k++) Label("Cell" + k, finish.substrate, "");

		GameObject second = Ui("SecondPart", rect.transform, false);
		finish.secondPart = second;
		UIFinishLevelSecondPart part = second.AddComponent<UIFinishLevelSecondPart>();
		part.finishScreenScript = finish;
		part.ads = ads;
		part.cashText = Label("Cash", second.transform, "0");
		part.cashText.gameObject.AddComponent<CounterNum>();
		part.raitingText = Label("Raiting", second.transform, "");
		part.raitingImgFill = Ui("RaitingFill", second.transform, true).AddComponent<Image>();
		// The double-cash "done" marker starts hidden.
		part.btnDoubleCashDisable = Ui("DoubleDone", second.transform, false);
		return rect;
	}

	// A crash screen: the crash panel with its count, the repair offer and the result panel of l.
	public static GameObject Crash(string name, Transform canvas)
	{
		GameObject rect = Ui(name, canvas, false);
		l panel = rect.AddComponent<l>();
		panel.crashRect = Ui("Crash", rect.transform, false);
		panel.crashRect.AddComponent<UICrash>().scr = Label("Count", panel.crashRect.transform, "0");
		// Repair sits inside the Crash panel, so it shows only once Crash is active.
		panel.iapRect = Ui("Repair", panel.crashRect.transform, true);
		panel.parent = Ui("Result", rect.transform, false);
		panel.scoreText = Label("Score", panel.parent.transform, "");
		panel.bestScore = Label("Best", panel.parent.transform, "");
		panel.addMoney = Label("Money", panel.parent.transform, "0");
		panel.newLevel = new GameObject[] { Ui("NewLevel", panel.parent.transform, false) };
		panel.reklamaDouble = Ui("AdDouble", panel.parent.transform, false);
		panel.reklamaDoubleAddCash = Label("AdDoubleCash", panel.reklamaDouble.transform, "");
		panel.reklamaAddCash = Ui("AdCash", panel.parent.transform, false);
		return rect;
	}

	// The ride tutorial's seven steps (Tutor runs only while the "Tutor" key is 1).
	public static void Tutorial(ControllerStates cont, Restart restart, Transform canvas, Energy energy)
	{
		// Tutor lives on its own root object, outside the canvas.
		Tutor tutor = new GameObject("Tutor").AddComponent<Tutor>();
		tutor.restart = restart;
		tutor.gamePlayRect = cont.gamePlayRect;
		tutor.energy = energy.image.gameObject;
		tutor.buyEnergy = Ui("BuyEnergy", canvas, true);
		tutor.typeJoy = Ui("TypeJoy", canvas, true);
		// The tap prompt is the only object in this list.
		tutor.deleteObject = new GameObject[] { cont.tapToRect };
		tutor.rectTutor = new GameObject[7];
		// Seven step panels are created, all hidden.
		for (int i = 0; i < 7; i++) tutor.rectTutor[i] = Ui("TutorStep" + i, canvas, false);
	}
}
