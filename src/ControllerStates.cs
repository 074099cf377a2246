/*
 * Plays back a precomputed bike run frame by frame and layers player input on top of it.
 * FixedUpdate advances the fractional FixedFrame and rounds it into currentFrame, and EnableData
 * copies that frame's ground flags, pose, fork angle and camera from Parse onto the active bike.
 * Update reads sticks and keys: while airborne it picks tricks and spins, on landing it kills the
 * rider if a trick is still pending, and on the ground it checks manuals. Start must run
 * CheckLevel and ChangeBike before EnableData, since EnableData, Update and tricks all read rbody
 * and tr. PlayerPrefs carry state between scene loads, and the Game Of Bike arrays either record
 * each frame's choice or replay it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[System.Serializable]
public class ControllerStates : MonoBehaviour {
	
	//parametrs control
	public bool START;
	bool first_view;
	/// <summary>
	/// Rounded copy of FixedFrame, used as the index into Parse.result, Parse.resultCam,
	/// GOBTrickData and GOBJPosData, so each of those needs more than limitFrame entries.
	/// </summary>
	public int currentFrame;
	/// <summary>
	/// Fractional playback position. With deltaFixedFrame 1 and frameScale 1 it gains 1 per physics
	/// step, so currentFrame moves one frame per step.
	/// </summary>
	public float FixedFrame;
	public bool pause, ScreenShots, Wrap;
	
	
	/// <summary>
	/// Playback stops once currentFrame reaches this and FixedUpdate sets trigger to 3; CheckLevel
	/// overwrites it for each scene.
	/// </summary>
	private int limitFrame = 1000;
	
	
	//for bike
	public  int currentLevel, currentLine, currentBike, standLeg;
	
	
	//parametrs wheel collider
	public Bike[] bike;
	public Transform camView;
	public GameObject camObj;
	/// <summary>
	/// WheelF through tr are copied from bike[currentBike-1] by ChangeBike; tr must be set before
	/// Update runs because tricks and CheckManual dereference it.
	/// </summary>
	public WheelCollider  WheelF,WheelR;
	public Transform rbody;
	public Dead dead;
	public Trick tr;
	
	//for script
	public parse Parse;
	public SkillOnGame skill;
	public Energy E;
	
	//enable canvas
	public GameObject gamePlayRect, endLevelRect, deathRect, secondDeathRect;
	
	//states
	[HideInInspector]
	public float steer, speed_trace;
	/// <summary>
	/// R drives spins in spin(); L drives trick choice in tricks(), manuals in CheckManual and the
	/// control type choosers.
	/// </summary>
	public JoystickJAVA R, L;
	/// <summary>
	/// Selects which group of branches tricks() can match: 1, 2 or 3.
	/// </summary>
	public int typeControl = 1;
	
	[HideInInspector]
	public Vector3 velocity;
	public int ride;
	
	[Space(10)]
	[Header("States")]
	public float frameScale = 1;
	public float amplitude, delayAir;
	
	/// <summary>
	/// Rewritten by every EnableData call from the current frame, and forced false while the
	/// matching manual state is 1.
	/// </summary>
	public bool FGround, RGround;
	public int manualState;
	public int noseManualState;
	/// <summary>
	/// trigger values read here: 1 forces spin and frame scaling, 2 lets Ride adjust speed, 3 ends
	/// the level, -1 blocks ChangeView, and above 9 enables the first steering step in Ride.
	/// </summary>
	public int triggerRail, jPositionTrick, num_trick, num_spin, trigger;
	public float speed;
	
	[Space(10)]
	[Header("Jump parametrs")]
	public float transfer_angle, distance_jump, angle_landing;
	public Transform[] lookAt;
	
  	//rotation angle jump
	public int angle_front, angle_back;
	public float angle_spin_h, speed_spin_h;
	public float angle_spin_v, speed_spin_v;
	
	public float speedLookJump = 0.3f;
	bool firstFrameManual;
	
	/// <summary>
	/// tricks() refuses a new trick while Time.time - difTime &lt;= delay; difTime is reset on
	/// every call with no trick input.
	/// </summary>
	float difTime;
	int delay;
	
	[Space(10)]
	[Header("Game Of Bike")]
	public bool GOB, GOBRepeat;
	public Text GOBText;
	public int[] GOBTrickData;
	public int[] GOBJPosData;
	
	int GOBLeg = 1;
	
	public int GOBStartFrame;
	
	/// <summary>
	/// Set by SetSpinDeath; checked by Update on landing, where it sets dead.death.
	/// </summary>
	public  bool spinDeath;
	
	public  AudioControl audiocont;

	public GameObject tapToRect;

	/// <summary>
	/// Per-step increment of FixedFrame; once trigger is 3 it eases toward 0 so playback slows to a
	/// stop.
	/// </summary>
	public float deltaFixedFrame = 1;
	
	void Start ()
	{

		// Sets the static flag on every scene load.
		Server.isConnect = true;
		
		// Resuming after a death: restore the saved frame and energy, start at once and skip the
		// intro flags.
		if(PlayerPrefs.GetInt("ResetDeath") == 1)
		{
			currentFrame = PlayerPrefs.GetInt("PrevioseFrame");
			FixedFrame = currentFrame;
			START = true;
			
			PlayerPrefs.SetInt("End anim",0);
			PlayerPrefs.SetInt("First load level",0);
			gamePlayRect.SetActive(true);
			
			E.difEnergy = PlayerPrefs.GetInt("PrevioseEnergy");
			
		}
		
		// Bike must be 1..bike.Length because ChangeBike indexes bike[currentBike-1].
		currentBike = PlayerPrefs.GetInt("Bike");
		standLeg = PlayerPrefs.GetInt("Leg");
		
		// Runs first so limitFrame and currentLevel are set before any playback.
		CheckLevel();
		ChangeBike();


		// On a first load the tap prompt is hidden; Update then starts the run by itself once "End
		// anim" is 1.
		if(PlayerPrefs.GetInt ("First load level") == 1)
			tapToRect.SetActive (false);
		
		// Restores the saved first-person view, except on a first load.
		if(PlayerPrefs.GetInt("FirstView")==1 && PlayerPrefs.GetInt("First load level") != 1)
			StartCoroutine(StartEnableFirstView());

		
		// This runs after ChangeBike, so bike[5] stays the active bike while currentBike reads 1
		// from here on.
		if(currentBike == 6) currentBike = 1;
		// Places the bike on the current frame's pose before the first Update.
		EnableData();
	}
	
	public IEnumerator StartEnableFirstView()
	{   
		
		// Waits one physics step before switching cameras.
		yield return new WaitForFixedUpdate();
		first_view = true;
		camView.gameObject.active = false;
		camObj.active = true;
		
	}
	
	/// <summary>
	/// Copies the chosen bike's references, activates it, and destroys every other bike's rbody
	/// object, so later calls can only pick the same bike again.
	/// </summary>
	public void ChangeBike()
	{
		WheelF = bike[currentBike-1].WheelF;
		WheelR = bike[currentBike-1].WheelR;
		steer = bike[currentBike-1].steer;
		dead = bike[currentBike-1].dead;
		rbody = bike[currentBike-1].rbody;
		tr = bike[currentBike-1].tr;
		
		rbody.gameObject.SetActive(true);
		
		for(int i=0;i<bike.Length;i++)
			if(i != currentBike-1)
				Destroy(bike[i].rbody.gameObject);
	}
	
	void Update () 
	{

		
		// By operator precedence this is (not paused, not started, any key, no tutorial, trigger
		// not 3, "End anim" 1) OR ("End anim" 1 and "First load level" 1); the second half starts
		// the run even when paused.
		if(!pause && !START 
		   && (Input.anyKey 
		    && PlayerPrefs.GetInt("Tutor") != 1 
		    && trigger != 3 
		    && PlayerPrefs.GetInt("End anim") == 1) 
		    || PlayerPrefs.GetInt("End anim") == 1 
		    && PlayerPrefs.GetInt("First load level") == 1)
		{
			
			START = true;
			// Clearing both flags stops the second half of the condition from firing again.
			PlayerPrefs.SetInt("End anim",0);
			PlayerPrefs.SetInt("First load level",0);
			gamePlayRect.SetActive(true);

			tapToRect.SetActive (false);
			
		}
		
		if(rbody != null)
		{
			// Airborne with both trick flags set runs trick selection; trigger 3 only reaches
			// EndLevel outside that state.
			if(!FGround && !RGround && tr.firstJump && tr.defPoseForTrick) tricks();
			else if (trigger == 3) EndLevel();

			// Spin input is read when trigger is 1, or when airborne and the front wheel was
			// grounded ten frames earlier, that is, early in a jump; currentFrame > 50 keeps
			// currentFrame-10 inside the array. On any wheel contact a pending trick or spinDeath
			// kills the rider before num_trick is cleared.
			if(trigger == 1 ||!FGround && !RGround && currentFrame > 50 && Parse.result[currentFrame-10].WheelFGround ==1 ) spin();
			else if(FGround || RGround) { if(num_trick != 0 || spinDeath)dead.death = true; num_trick = 0; CheckManual(); }
			
			
		}
	}
	
	void FixedUpdate () 
	{
		// Frames advance only after start, below the limit, with a bike present and screenshots
		// off.
		if(START && currentFrame<limitFrame && rbody != null && !ScreenShots)
		{
			// With Parse.handSet false, this advances when Wrap is off, or when Wrap is on and
			// currentFrame is below 100.
			if((!Parse.handSet && !Wrap) ||(!Parse.handSet && Wrap && !Wrap) || (currentFrame<100 && !Parse.handSet && Wrap))
				FixedFrame += deltaFixedFrame*frameScale;
			// Each step keeps 95% of the value: 1, 0.95, 0.9025, and so on.
			if(trigger == 3) deltaFixedFrame = Mathf.Lerp(deltaFixedFrame,0,0.05f);
			
			if(!FGround && !RGround) 
				FixedFrame += delayAir *0;
			
			ScaleFrame();
			// For example 10.4 gives frame 10 and 10.6 gives frame 11.
			currentFrame = Mathf.RoundToInt(FixedFrame);
		}
		else if (START && currentFrame >= limitFrame && rbody != null && !ScreenShots)
			trigger = 3;  
		
		if(rbody != null)
		{
			// Runs even while paused or not started, so the bike and camera stay pinned to the
			// current frame.
			EnableData();
		}
		
	}
	
	public void  ChooseThreeTypeControl()
	{

		// Any nonzero y up to 1.01 returns; only a centred y (or one above 1.01) goes on. L at
		// (0,0) gives type 1, L at (0,0.5) leaves it unchanged.
		if(L.JoystickPosition.y <= 1.01f && L.JoystickPosition.y != 0)return;
		
		if(L.JoystickPosition.x == 0) typeControl = 1;
		
	}
	
	/// <summary>
	/// Parameterless setters for the control type.
	/// </summary>
	public void  ChooseType1() {typeControl = 1;}
	public void  ChooseType2() {typeControl = 2;}
	public void  ChooseType3() {typeControl = 3;}
	
	public void  ChooseTypeControl()
	{
		if(L.JoystickPosition.y > 0.2f)typeControl = 2;
		else typeControl = 1;
	}
	
	public void CheckManual()
	{
		// Up is tested first, so holding both directions gives a nose manual. The state and pelvis
		// IK weight change only on the first frame of a hold; releasing both clears
		// firstFrameManual so the next press applies again.
		if(Input.GetKey(KeyCode.Z) ||  L.JoystickPosition.y > 0.9f)
		{
			if(!firstFrameManual)
			{
				noseManualState = 1;
				tr.IK2.solvers.pelvis.positionWeight = 0;
				manualState = 0;
				firstFrameManual = true;
			}
			return;
		}
		else if (Input.GetKey(KeyCode.X) ||  L.JoystickPosition.y < -0.9f)
		{
			if(!firstFrameManual)
			{
				manualState = 1;
				tr.IK2.solvers.pelvis.positionWeight = 0;
				firstFrameManual = true;
			}
			return;
		}
		else firstFrameManual = false;
	}

	public  void ScaleFrame()
	{
		// Moves frameScale toward 1 by at most 50*deltaTime per call; at deltaTime 0.02 that is 1
		// per call. On the ground with trigger not 1 it is left as is.
		if(trigger == 1 || !FGround && !RGround)frameScale = Mathf.MoveTowards(frameScale, 1, 50*Time.deltaTime);
	}
	
	public void EnableData()
	{
		// A manual overrides the recorded contact: manualState lifts the front wheel and
		// noseManualState the rear.
		if(Parse.result[currentFrame].WheelFGround == 1 && manualState == 0) FGround = true;
		else FGround = false;
		
		if(Parse.result[currentFrame].WheelRGround == 1 && noseManualState == 0) RGround = true;
		else RGround = false;
		
		// Moves a fixed share of the remaining gap each call: at deltaTime 0.02 that is 20%.
		rbody.transform.position = Vector3.Lerp(rbody.transform.position, Parse.result[currentFrame].bikePos, Time.deltaTime*10);
		
		// Recorded rotation is applied only with no manual, and either no spin or both wheels
		// down; otherwise rotation is left unchanged here.
		if((num_spin == 0 && noseManualState == 0  && manualState == 0) || (FGround && RGround && noseManualState == 0 && manualState == 0)) 
			rbody.transform.rotation = Quaternion.Lerp(rbody.transform.rotation, Quaternion.Euler(
				Parse.result[currentFrame].bikeRot.x, 
				Parse.result[currentFrame].bikeRot.y, 
				Parse.result[currentFrame].bikeRot.z), 
				Time.deltaTime*10);
		
		if(FGround)
		{
			// Keeps the fork's x and y and takes only z from the frame data.
			tr.fork.localRotation = Quaternion.Euler(
				tr.fork.localRotation.eulerAngles.x,
				tr.fork.localRotation.eulerAngles.y,
				Parse.result[currentFrame].forkRotZ); //Only z
		}
		
		velocity = Parse.result[currentFrame].velocity;
		
		// The camera follows only after start and outside the "EditorPlay" scene; rotation uses
		// twice the position's rate.
		if(START && Application.loadedLevelName != "EditorPlay")
		{
			camView.position = Vector3.Lerp(camView.position, Parse.resultCam[currentFrame].pos, Time.deltaTime*10);
			camView.rotation = Quaternion.Lerp(camView.rotation, Quaternion.Euler(
				Parse.resultCam[currentFrame].rot.x,
				Parse.resultCam[currentFrame].rot.y,
				Parse.resultCam[currentFrame].rot.z),
				Time.deltaTime*20);
		}
	}
	
	int  startAirFrame, countAirFrame, lastFrame;
	/// <summary>
	/// Scans forward from currentFrame while the rear wheel is grounded to find the first air frame
	/// as an absolute index, then counts the air frames that follow. Both loops need a change of
	/// ground state ahead in Parse.result to stop.
	/// </summary>
	public  void CheckAmplitude()
	{
		startAirFrame = 0; countAirFrame = 0;
		while(Parse.result[currentFrame+startAirFrame].WheelRGround == 1) startAirFrame++;
		
		startAirFrame += currentFrame;
		
		while(Parse.result[startAirFrame+countAirFrame].WheelRGround == 0) countAirFrame ++;
	}
	
	float delta;
	/// <summary>
	/// Needs CheckAmplitude first. countAirFrame/2 is integer division: 7 air frames give air 3.
	/// delta climbs from 0 to 1 at mid-air, then falls as 2 - i/air: i 4 gives 0.667, i 6 gives 0.
	/// The curve is written into Parse.result itself, and lastFrame stops the same frame being
	/// raised twice.
	/// </summary>
	public  void Amplitude()
	{
		float air = countAirFrame/2;
		float i = currentFrame-startAirFrame;
		
		delta = i/air;
		
		if(i>air) delta = (1-delta)+1;
		
		if(lastFrame != currentFrame && amplitude != 0 )Parse.result[currentFrame].bikePos.y = Parse.result[currentFrame].bikePos.y + (delta* amplitude);
		
		lastFrame = currentFrame;
	}
	
	public  void EndLevel()
	{
		// The end panel is not shown when a "ContestID" key exists.
		if(START && !PlayerPrefs.HasKey("ContestID"))endLevelRect.SetActive(true);
	}
	
	public  void Ride()
	{
		// Lerps 10% toward the same direction scaled to the target speed: at magnitude 5 and speed
		// 10 the new magnitude is 5.5.
		if(trigger == 2  && !Wrap && !Parse.handSet) 
			rbody.GetComponent<Rigidbody>().velocity = Vector3.Lerp(rbody.GetComponent<Rigidbody>().velocity,
			                                                        rbody.GetComponent<Rigidbody>().velocity * (speed/rbody.GetComponent<Rigidbody>().velocity.magnitude), 
			                                                        0.1f);
		
		if(trigger >9 || !Wrap) WheelF.steerAngle = Mathf.MoveTowards(WheelF.steerAngle, steer+2*Input.GetAxis("Horizontal"), 2);
		// Runs last on every call, so the final angle moves at most 2 degrees toward 15 times the
		// horizontal axis.
		WheelF.steerAngle = Mathf.MoveTowards(WheelF.steerAngle,15*Input.GetAxis("Horizontal"), 2);
		
	}
	
	
	public  void spin()
	{
		// Back flip from stick down, keys, or a replayed code 10. num_spin is set only if energy
		// allows, but the angle and speed are set either way.
		if(R.JoystickPosition.y < -0.92f && Mathf.Abs(R.JoystickPosition.x)<0.5f || 
		   Input.GetKey("f") || Input.GetKey(KeyCode.Keypad7) || GOBTrickData[currentFrame] == 10 && GOBRepeat) 
		{
			if(tr.flip.energy <= E.difEnergy) num_spin = 10;
			else E.Low();
			angle_spin_v = 360 + angle_back;  
			// With angle_back 0 and distance_jump 4 this gives 360 degrees at speed 6; a front
			// flip uses the negative.
			speed_spin_v = (angle_spin_v/360) * (10 - distance_jump) ;
		}
		else if (R.JoystickPosition.y >0.92f && Mathf.Abs(R.JoystickPosition.x)<0.5f || 
		         (Input.GetKey("e") && skill.flip>3) || GOBTrickData[currentFrame] == 11 && GOBRepeat) 
		{
			if(tr.frontflip.energy <= E.difEnergy) num_spin = 11;
			else E.Low();
			angle_spin_v = 360 + angle_front;
			speed_spin_v = -(angle_spin_v/360) * (10 - distance_jump) ;
		}
		
		
		//horizontal spin
		if(standLeg == 1)
		{
			// Horizontal spins are read only when standLeg is 1.
			if(R.JoystickPosition.x < -0.92f && Mathf.Abs(R.JoystickPosition.y)<0.5f  
			   || (Input.GetKey("b")&& skill.threesixty > 0) || GOBTrickData[currentFrame] == 13 && GOBRepeat)
			{
				angle_spin_h = 360 - transfer_angle ;
				speed_spin_h = -(angle_spin_h/360) * (10 - distance_jump) ;
				if(tr.spin.energy <= E.difEnergy) num_spin = 13;
				else E.Low();
			}
			else if(R.JoystickPosition.x > 0.92f && Mathf.Abs(R.JoystickPosition.y)<0.5f  
			        || (Input.GetKey("f")&& skill.threesixty > 0) || GOBTrickData[currentFrame] == 12 && GOBRepeat)
			{
				if(tr.spin.energy <= E.difEnergy) num_spin = 12;
				else E.Low();
				// Landing angle 180.1 takes 100 degrees off the spin.
				if(angle_landing!=180.1f)
					angle_spin_h = 360 + transfer_angle ;
				else 
					angle_spin_h = 360 + transfer_angle - 100;
				speed_spin_h = (angle_spin_h/360) * (10 - distance_jump);
			}
		}
		
		// delayAir 25 gives alpha 1.5. This runs on every call, including calls with no spin
		// input, so a nonzero delayAir keeps rescaling the last speeds.
		float alpha = (50+delayAir)/50;
		speed_spin_h *= alpha;
		speed_spin_v *= alpha;
		// num_spin is not cleared here, so with no input the previous spin code is recorded.
		if(!GOBRepeat) GOBTrickData[currentFrame] = num_spin;
	}
	
	public  void tricks()
	{
		// Cleared on every call, so trigger values set elsewhere are lost while the airborne trick
		// path runs.
		trigger = 0;
		// Branches are tried in order and the first matching zone or key wins. Each one sets
		// num_trick only if no trick is running, the skill is unlocked, energy suffices and the
		// delay has passed; jPositionTrick is set even when the trick is refused.
		if(typeControl == 1 && ((L.JoystickPosition.x < -0.4f && L.JoystickPosition.y > 0.4f)  
		                        || (Input.GetKey(KeyCode.Keypad1) || Input.GetKey("1"))))
		{
			if(tr.trick == 0 && skill.xup != 0 && tr.xup.energy <= E.difEnergy && !(Time.time - difTime <= delay)) num_trick = 1;
			else if(tr.xup.energy > E.difEnergy) E.Low();
			jPositionTrick = 1;
		}
		else if(typeControl == 1 && ((L.JoystickPosition.x > 0.92f && Mathf.Abs(L.JoystickPosition.y)<0.5f) 
		                             || (Input.GetKey(KeyCode.Keypad4) || Input.GetKey("4"))))
		{
			if(tr.trick == 0 && skill.barspin != 0 && tr.barspin.energy <= E.difEnergy && !(Time.time - difTime <= delay)) num_trick = 2;
			else if(tr.barspin.energy > E.difEnergy) E.Low();
			jPositionTrick = 2;
		}
		else if (typeControl == 2 &&  ((L.JoystickPosition.x > 0.92f && Mathf.Abs(L.JoystickPosition.y)<0.5f) || Input.GetKey(KeyCode.O)))
		{
			if(tr.trick == 0 && skill.barspin > 0 && tr.barspin.energy <= E.difEnergy && !(Time.time - difTime <= delay)) num_trick = 21;
			else if(tr.barspin.energy > E.difEnergy) E.Low();
			jPositionTrick = 21;
		}
		else if (typeControl == 2  &&  ((L.JoystickPosition.x < -0.4f && L.JoystickPosition.y < -0.4f) || (Input.GetKey(KeyCode.Keypad3) ||  Input.GetKey("3")))		)
		{
			if(tr.trick == 0 && skill.nohand != 0 && tr.no_hand.energy <= E.difEnergy && !(Time.time - difTime <= delay)) num_trick = 3;
			else if(tr.no_hand.energy > E.difEnergy) E.Low();
			jPositionTrick = 3;
		}
		else if (typeControl == 1 &&  ((L.JoystickPosition.x < -0.92f && Mathf.Abs(L.JoystickPosition.y)<0.5f) || (Input.GetKey(KeyCode.Keypad5) || Input.GetKey("5"))	))
		{
			if(tr.trick == 0 && skill.tailwhip != 0 && tr.tailwhip.energy <= E.difEnergy && !(Time.time - difTime <= delay)) num_trick = 4;
			else if(tr.tailwhip.energy > E.difEnergy) E.Low();
			jPositionTrick = 4;
		}
		
		else if (typeControl == 2  &&  ((L.JoystickPosition.x < -0.92f && Mathf.Abs(L.JoystickPosition.y)<0.5f)  || Input.GetKeyDown (KeyCode.P)		))
		{
			// This branch does not require tr.trick to be 0.
			if(skill.tailwhip > 0 && tr.tailwhip.energy <= E.difEnergy && !(Time.time - difTime <= delay)) num_trick = 41;
			else if(tr.tailwhip.energy > E.difEnergy) E.Low();
			jPositionTrick = 41;
		}
		
		else if (typeControl == 1 &&  ((L.JoystickPosition.x < -0.4f && L.JoystickPosition.y < -0.4f) || (Input.GetKey(KeyCode.Keypad6) || Input.GetKey("6"))		))
		{
			
			if(tr.trick == 0 && skill.superman != 0 && tr.superman.energy <= E.difEnergy && !(Time.time - difTime <= delay)) num_trick = 5;
			else if(tr.superman.energy > E.difEnergy) E.Low();
			jPositionTrick = 5;
			
		}
		
		else if (typeControl == 1 &&  ((L.JoystickPosition.y > 0.92f && Mathf.Abs(L.JoystickPosition.x)<0.5f) || (Input.GetKey(KeyCode.Keypad2) || Input.GetKey("2"))	))
		{
			if(tr.trick == 0 && skill.tobogann != 0 && tr.tobogann.energy <= E.difEnergy && !(Time.time - difTime <= delay)) num_trick = 6;
			else if(tr.tobogann.energy > E.difEnergy) E.Low();
			jPositionTrick = 6;
		}
			
		else if (typeControl == 1 &&  ((L.JoystickPosition.x > 0.4f  && L.JoystickPosition.y < -0.4f) || (Input.GetKey(KeyCode.Keypad7) || Input.GetKey("7"))		))
		{
			if(tr.trick == 0 && skill.tuck_no_hand != 0 && tr.tuck_no_hand.energy <= E.difEnergy && !(Time.time - difTime <= delay)) num_trick = 7;
			else if(tr.tuck_no_hand.energy > E.difEnergy) E.Low();
			jPositionTrick = 7;
		}	
		
		else if (typeControl == 3 &&  ((L.JoystickPosition.x < -0.4f && L.JoystickPosition.y > 0.4f) 
		                               || (Input.GetKeyDown (KeyCode.L) 
		                                   || (Input.GetKey(KeyCode.Keypad5))
		                                   || (Input.GetKeyDown (KeyCode.L))
		                                   || Input.GetMouseButtonDown (0))
		                               || (Input.GetMouseButtonDown (0)))
		         )
		{
			// No low-energy warning on this branch; the next one also skips the delay check.
			if(tr.trick == 0 && skill.cliffhanger != 0 && tr.cliffhanger.energy <= E.difEnergy && !(Time.time - difTime <= delay)) num_trick = 9;
			jPositionTrick = 9;
		}	
		
		else if (typeControl == 3 &&  ((Mathf.Abs(L.JoystickPosition.x) < 0.5f   && L.JoystickPosition.y < -0.9f) || Input.GetKey (KeyCode.Keypad4)		))
		{
			if(tr.trick == 0 && skill.nacnac != 0 && tr.nacnac.energy <= E.difEnergy) num_trick = 8;
			jPositionTrick = 8;
		}

		else if (typeControl == 1 &&  ((L.JoystickPosition.y < -0.92f && Mathf.Abs(L.JoystickPosition.x)<0.5f) || (Input.GetKey(KeyCode.Keypad3) || Input.GetKey("3"))	))
		{
			if(tr.trick == 0 && skill.tabletop != 0 && tr.tabletop.energy <= E.difEnergy && !(Time.time - difTime <= delay)) num_trick = 10;
			else if(tr.tabletop.energy > E.difEnergy) E.Low();
			jPositionTrick = 10;
		}	
		
		else if ((typeControl == 2) && ((L.JoystickPosition.y < -0.92f && Mathf.Abs(L.JoystickPosition.x)<0.5f)
		                                || Input.GetKey(KeyCode.W) 
		                                ||!(L.JoystickPosition.x>-0.4f)
		                                &&!(L.JoystickPosition.x<0.4f)
		                                &&!(L.JoystickPosition.y>-0.4f && PlayerPrefs.GetInt("GameControllers") == 0)
		                                &&!(L.JoystickPosition.y<0.4f)))
		{
			if(tr.trick == 0 && skill.unturn != 0 && tr.unturn.energy <= E.difEnergy && !(Time.time - difTime <= delay)) num_trick = 11;
			else if(tr.unturn.energy > E.difEnergy) E.Low();
			jPositionTrick = 11;
		}	
		else if (typeControl == 2 &&  ((L.JoystickPosition.y > 0.92f && Mathf.Abs(L.JoystickPosition.x)<0.5f) || Input.GetKey(KeyCode.Y)		))
		{
			if(tr.trick == 0 && skill.nothing != 0 && tr.nothing.energy <= E.difEnergy && !(Time.time - difTime <= delay)) num_trick = 12;
			else if(tr.nothing.energy > E.difEnergy) E.Low();
			jPositionTrick = 12;
		}	
		
		else if ((typeControl == 2) &&  ((L.JoystickPosition.x < -0.4f && L.JoystickPosition.y < -0.4f) || Input.GetKey (KeyCode.T)			))
		{
			if(tr.trick == 0 && skill.decade != 0 && tr.decade.energy <= E.difEnergy && !(Time.time - difTime <= delay)) num_trick = 13;
			else if(tr.decade.energy > E.difEnergy) E.Low();
			jPositionTrick = 13;
		}	
		else if (typeControl == 2 &&  ((L.JoystickPosition.x > 0.4f && L.JoystickPosition.y > 0.4f) || Input.GetKey (KeyCode.Q)			 ))
		{
			
			if(tr.trick == 0 && skill.nfcancan != 0 && tr.nfcancan.energy <= E.difEnergy && !(Time.time - difTime <= delay)) num_trick = 14;
			else if(tr.nfcancan.energy > E.difEnergy) E.Low();
			jPositionTrick = 14;
		}	
		
		else if (typeControl == 2 &&  ((L.JoystickPosition.x < -0.4f && L.JoystickPosition.y > 0.4f) || Input.GetKey (KeyCode.K)		))
		{
			if(tr.trick == 0 && skill.turndown != 0 && tr.turndown.energy <= E.difEnergy && !(Time.time - difTime <= delay)) num_trick = 15;
			else if(tr.turndown.energy > E.difEnergy) E.Low();
			jPositionTrick = 15;
		}	
		else if (typeControl == 1 &&  ((L.JoystickPosition.x > 0.4f && L.JoystickPosition.y > 0.4f) || Input.GetKey (KeyCode.I)		))
		{
			if(tr.trick == 0 && skill.cancan != 0 && tr.cancan.energy <= E.difEnergy && !(Time.time - difTime <= delay)) num_trick = 16;
			else if(tr.cancan.energy > E.difEnergy) E.Low();
			jPositionTrick = 16;
		}	
		
		else if (typeControl == 3 &&  ((L.JoystickPosition.x < -0.9f && Mathf.Abs(L.JoystickPosition.y)<0.4f) || Input.GetKey (KeyCode.M)		))
		{
			if(tr.trick == 0 && skill.grizzly != 0 && tr.grizzly.energy <= E.difEnergy && !(Time.time - difTime <= delay)) num_trick = 17;
			else if(tr.grizzly.energy > E.difEnergy) E.Low();
			jPositionTrick = 17;
		}	
		else if (typeControl == 3 &&  ((L.JoystickPosition.x < -0.4f && L.JoystickPosition.y > 0.4f) || Input.GetKey (KeyCode.N)		))
		{
			if(tr.trick == 0 && skill.bikeflip != 0 && tr.bikeflip.energy <= E.difEnergy && !(Time.time - difTime <= delay)) num_trick = 18;
			else if(tr.bikeflip.energy > E.difEnergy) E.Low();
			jPositionTrick = 18;
		}	
		
		else if (typeControl == 3 &&  ((L.JoystickPosition.y < -0.9f && Mathf.Abs(L.JoystickPosition.x)<0.4f) || Input.GetKey (KeyCode.Space)		))
		{
			if(tr.trick == 0 && skill.nothingfront != 0 && tr.nothingfront.energy <= E.difEnergy && !(Time.time - difTime <= delay)) num_trick = 19;
			else if(tr.nothingfront.energy > E.difEnergy) E.Low();
			jPositionTrick = 19;
		}	
		else if (typeControl == 3 &&  ((L.JoystickPosition.x > 0.9f && Mathf.Abs(L.JoystickPosition.y)<0.4f) || Input.GetKey (KeyCode.H)		))
		{
			if(tr.trick == 0 && skill.tiregrab != 0 && tr.tiregrab.energy <= E.difEnergy && !(Time.time - difTime <= delay)) num_trick = 20;
			else if(tr.tiregrab.energy > E.difEnergy) E.Low();
			jPositionTrick = 20;
		}
		else if ((typeControl == 3 &&  ((L.JoystickPosition.x > 0.4f && L.JoystickPosition.y <  - 0.4f) 
		                                || (Input.GetKey (KeyCode.J))
		                                || (Input.GetKey(KeyCode.Keypad6) || Input.GetKey("6"))			)))
		{
			
			if(tr.trick == 0 && skill.superman != 0 && tr.superman.energy <= E.difEnergy && !(Time.time - difTime <= delay)) num_trick = 22;
			else if(tr.superman.energy > E.difEnergy) E.Low();
			jPositionTrick = 22;
		}
		else if(!ScreenShots)
		{
			// With no input the trick and zone clear and difTime restarts, so delay counts from
			// the last frame without input; screenshots keep the previous choice.
			num_trick = 0;
			difTime = Time.time;
			jPositionTrick = 0;
		}
		
		if(!GOBRepeat)
		{
			// Recorded so a later GOBRepeat run replays this frame's choice.
			GOBTrickData[currentFrame] = num_trick;
			GOBJPosData[currentFrame] = jPositionTrick;
		}
		else
		{
			// spin() stores its spin over the trick, so only a trick that matches its stick zone is replayed.
			jPositionTrick = GOBJPosData[currentFrame];
			// A recorded 4 at zone 4 replays trick 4; a recorded spin code 10 at zone 4 gives 0.
			num_trick = GOBTrickData[currentFrame] == jPositionTrick ? jPositionTrick : 0;
		}
	}
	
	public  void ChangeView()
	{

		// The outer if governs the whole if/else below, so nothing toggles without a bike or while
		// trigger is -1.
		if(rbody != null && trigger != -1)
        if(first_view)
		{
			first_view = false;
			camView.gameObject.active = true;
			camObj.active = false;
			// Saved so Start restores the same view next load.
			PlayerPrefs.SetInt("FirstView", 0);
		}
		else
		{
			first_view = true;
			camView.gameObject.active = false;
			camObj.active = true;
			PlayerPrefs.SetInt("FirstView", 1);
		}
	}
    
    public void EnableCamera()
    {
        // Reactivates only the camera matching first_view and leaves the other as it is.
        if(first_view)
        camObj.active = true;
        else camView.gameObject.active = true;
    }
	
	//pause section
	
	
	public  void SwitchPause()
	{
		
		// pause and START are kept opposite; START false stops FixedUpdate advancing frames.
		if(pause) 
		{
			pause = false;
			START = true;
		}
		else 
		{
			pause = true;
			START = false;
		}
	}
	
	public  void BackInMenu()
	{
		PlayerPrefs.SetString("LevelForLoad","Level_00");
		PlayerPrefs.SetInt("MainMenu",1);
		// Stops pending coroutines such as StartEnableFirstView before the scene changes.
		StopAllCoroutines();
		Application.LoadLevel("Splash");
	}
	
	//bike control
	
	public  void CheckLevel()
	{
		// Default limit for unlisted scenes. Level_02 and Level_03 both map to level 2.
		limitFrame = 3600;
		
		if(Application.loadedLevelName == "Level_01")
		{
			currentLevel = 1; limitFrame=3550;
			
		}
		else if(Application.loadedLevelName == "Level_02")
		{
			currentLevel = 2; limitFrame=3000;
		}
		else if(Application.loadedLevelName == "Level_03")
		{
			currentLevel = 2;limitFrame=1600;
		}
		else if(Application.loadedLevelName == "Level_04")
		{
			currentLevel = 3;limitFrame=2600;
		}
		else if(Application.loadedLevelName == "Level_05")
		{
			currentLevel = 4;limitFrame=3140;
		}
		else if(Application.loadedLevelName == "Level_06")
		{
			currentLevel = 5;limitFrame=1240;
		}
		else if(Application.loadedLevelName == "Level_07")
		{
			currentLevel = 6;limitFrame=3275;
		}
		else if(Application.loadedLevelName == "Level_08")
		{
			currentLevel = 7;limitFrame=2980;
		}
	    else if(Application.loadedLevelName == "Level_11")
		{
			currentLevel = 11;limitFrame=1000;
		}
		else if(Application.loadedLevelName == "EditorPlay")
		{
			// A saved trace of 500 points gives limit 490; with no saved count the limit is -10,
			// so FixedUpdate sets trigger 3 at once.
			currentLevel = 0;limitFrame=PlayerPrefs.GetInt("EditorTrace_CountPointTrace_"+PlayerPrefs.GetInt("Editor_ID"))-10;
		}
		
		else currentLevel = 0;
		
	}
	
	public  void SetSpinDeath()
	{
		// Read by Update at the next ground contact.
		spinDeath = true;
	}
	
	void Main (){}
	

}
