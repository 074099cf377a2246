/*
 * Picks a flip or spin trick from the two virtual sticks or keyboard keys while the bike is
 * grounded. It then turns that choice into rotation targets on the shared ControllerStates when
 * the pose is released or the bike leaves the ground. Update calls CheckSpin while both wheels are
 * down and no trick is queued. Holding a pose for a second fills the on-screen meter and upgrades
 * the trick to its double. EnableSpin maps the chosen value, or a recorded assist code, to
 * num_spin, a rotation angle and a speed, checks energy and marks risky results in death. Update
 * applies death on the next landing.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class CheckAngleSpin : MonoBehaviour {
 /// <summary>
 /// Cached in Start from the GUI-tagged object; R and L are that controller's right and left
 /// sticks.
 /// </summary>
 private ControllerStates cont;
 private JoystickJAVA R;
 private JoystickJAVA L;
 /// <summary>
 /// Set by EnableSpin when a trick is scaled or clamped beyond its normal range. Update turns it
 /// into a crash on landing and then clears it.
 /// </summary>
 private bool death;
 public float speed;
 /// <summary>
 /// Set whenever the chosen trick costs more than cont.E.difEnergy; it only swaps the label, and
 /// this class never clears it.
 /// </summary>
 public bool lowEnergy;
 [Space(10)]
 public float value360;
 public  float valueOpo360;
 public float valueFlip;
 public float valueFront;
 [Header("UI")]
 [Space(10)]
 public Image image;
 public Text[] text;
 /// <summary>
 /// Time the current selection began; the meter fills from here.
 /// </summary>
 public float startTime;
 /// <summary>
 /// True while airborne, so the landing crash check fires once per jump.
 /// </summary>
 private bool FU;

	public CheckAngleSpin()
	{
		speed = 10f;
	}

	// Use this for initialization
	public virtual void Start()
	{
	 // Requires an object tagged "GUI" carrying ControllerStates, or this throws.
	 cont = (ControllerStates)GameObject.FindWithTag("GUI").GetComponent("ControllerStates");
	 R=cont.R;
	 L=cont.L;
	}
	
	// Update is called once per frame
	public virtual void Update()
	{
		// Poses are read only when both wheels touch down and num_spin is 0, so nothing new is
		// chosen while a trick is queued.
		if (cont.RGround && cont.FGround && cont.num_spin==0)
	        CheckSpin();
		else if (!cont.RGround ||  !cont.FGround)
		  {
			// Called on every airborne frame. The values are zeroed straight after, so a stick
			// selection converts only on the first airborne frame; later frames can still match a
			// GOBTrickData code.
			EnableSpin();
			FU = true;
			valueFlip = 0;
			valueFront = 0;
			value360 = 0;
			valueOpo360= 0;
			image.gameObject.SetActive(false);
			image.fillAmount = 0;
		  }
		// FU is set only while airborne and cleared by CheckSpin, so this check fires on the
		// landing frame after a jump with a risky trick, once.
		if (cont.RGround && cont.FGround && cont.trigger!=1 && FU && death) 
		{
			cont.dead.death = true;
			death = false;
		}
	}
	
	/// <summary>
	/// Flip poses need both sticks past 0.9 up or down with little sideways drift. Backflip needs
	/// skill.flip above 0 and frontflip above 3. A full meter picks the 0.9 double, otherwise 0.5.
	/// </summary>
	public virtual void CheckSpin()
	{
	  //FLIP
     //backflip
	 if ((L.JoystickPosition.y < -0.9f && R.JoystickPosition.y < -0.9f && 
		 Mathf.Abs(L.JoystickPosition.x) < 0.5f && Mathf.Abs(R.JoystickPosition.x) < 0.5f && 
       cont.skill.flip > 0) || Input.GetKey(KeyCode.G))
       {
		 if (image.fillAmount==1)
		   {
		     text[0].text = "double backflip";
		     valueFlip = 0.9f;
		   }
		 else
		   {	   
		    text[0].text = "backflip";
		    valueFlip = 0.5f; 
           }
	   } 
	//frontflip
	 else if ((L.JoystickPosition.y >0.9f && R.JoystickPosition.y >0.9f && 
		 Mathf.Abs(L.JoystickPosition.x) < 0.5f && Mathf.Abs(R.JoystickPosition.x) < 0.5f && 
       cont.skill.flip > 3) || Input.GetKey(KeyCode.E))
       {
         if (image.fillAmount==1)
         {
           text[0].text = "double frontflip";
           valueFront = 0.9f;
         }
		 else
		   {	   
		    text[0].text = "frontflip";
		    valueFront = 0.5f; 
           }
	   }
	//flatspin
      else if (Input.GetKey(KeyCode.C) && cont.skill.flatspin != 0) { }
	  else if(valueFlip!=0 || valueFront!=0)
	        EnableSpin();
		//flip-----------------
     //SPIN
	    if (cont.standLeg == 1)
	    {	//360
			if ((Input.GetKey(KeyCode.B) && cont.skill.threesixty>3) ||
        	(L.JoystickPosition.x < -0.8f && R.JoystickPosition.x < -0.8f && 
		    Mathf.Abs(L.JoystickPosition.y) < 0.5f && Mathf.Abs(R.JoystickPosition.y) < 0.5f && 
        	cont.skill.threesixty>3))
        	
        	{
			  if (image.fillAmount==1)
              { 
			   text[0].text = "opposite 720";
			   valueOpo360 = 0.9f;
              }			   
			  else
		       {	   
		        text[0].text = "opposite 360";
		        valueOpo360 = 0.5f; 
               }
            }
			else if((Input.GetKey(KeyCode.F) && cont.skill.threesixty>0) ||
				 (L.JoystickPosition.x > 0.8f &&  R.JoystickPosition.x > 0.8f && 
				  Mathf.Abs(L.JoystickPosition.y) < 0.5f && Mathf.Abs(R.JoystickPosition.y) < 0.5f && 
				  cont.skill.threesixty>0))
			    {
				  if (image.fillAmount==1)
	              {
				    text[0].text = "720";
					value360 = 0.9f;
                  }				
				 else
		         {	   
		          text[0].text = "360";
		          value360 = 0.5f; 
                 }
               }
            else if (valueOpo360!=0 || value360!=0)
			EnableSpin();
		}
		else if (cont.standLeg == 2)
		{
			if ((Input.GetKey(KeyCode.F) && cont.skill.threesixty>3) ||
        	(L.JoystickPosition.x < -0.8f && R.JoystickPosition.x < -0.8f && 
		    Mathf.Abs(L.JoystickPosition.y) < 0.5f && Mathf.Abs(R.JoystickPosition.y) < 0.5f && 
        	cont.skill.threesixty>3))
        	
        	{  
			  if (image.fillAmount==1)
              {
			    text[0].text = "720";
			    valueOpo360 = 0.9f;
              }				
			  else
		       {	   
		        text[0].text = "360";
		        valueOpo360 = 0.5f; 
               }
            }
			else if((Input.GetKey(KeyCode.B) && cont.skill.threesixty>0) ||
				 (L.JoystickPosition.x > 0.8f &&  R.JoystickPosition.x > 0.8f && 
				  Mathf.Abs(L.JoystickPosition.y) < 0.5f && Mathf.Abs(R.JoystickPosition.y) < 0.5f && 
				  cont.skill.threesixty>0))
			    {
				    if (image.fillAmount==1)
		            {
				     text[0].text = "opposite 720";
			    	 value360 = 0.9f;
                    }				
				    else
		           {	   
		            text[0].text = "opposite 360";
		            value360 = 0.5f; 
                   }
               }
            else if (valueOpo360!=0 || value360!=0)
			        EnableSpin();
		}
		// The meter fills linearly and caps at 1 after a second. For example, 0.4 s after
		// choosing, fill is 0.4; once it reads 1, the next frame picks the double. startTime
		// resets only on frames with no selection.
		if (value360>0 || valueOpo360>0 || valueFlip>0 || valueFront>0)
		{
		 image.gameObject.SetActive(true);
		 if (Time.time-startTime>1)
		   image.fillAmount = 1;
		else
		  image.fillAmount = (Time.time-startTime)/1;
	    }	
		else
		{
			startTime = Time.time;	
		}
	}
	
	/// <summary>
	/// Branches are tried in order (backflip, frontflip, spin, opposite spin) and the first match
	/// wins, so one call queues at most one trick. A nonzero value outside both ranges, such as
	/// 0.6, falls to the scaled "calc" branch.
	/// </summary>
	public virtual void EnableSpin()
	{
	 valueFlip %= 1;
	 valueFront %= 1;
	 value360 %= 1;
	 valueOpo360 %= 1;
	  
	  //FLIP
	   if ((valueFlip>=0.8f && cont.skill.flip>=4) || cont.GOBTrickData[0]==100)//double backflip
	   {
		// Doubles cost 1.5 times the trick energy. When energy is short num_spin is left as is,
		// but angle and speed are still written.
		if (cont.tr.flip.energy*1.5f<=cont.E.difEnergy)
	      {
	        cont.num_spin = 100;
	        	        
		  }
		  else lowEnergy = true;
	         cont.angle_spin_v = 720+cont.angle_back;
	         // Speed is turns times (10 - distance_jump). For example, angle_back 0 and
	         // distance_jump 4 give 2*6 = 12, clamped to 6.5 with death at skill 5. No clamp
	         // applies at other skills.
	         cont.speed_spin_v = (cont.angle_spin_v/360)*(10-cont.distance_jump);
			 if (cont.speed_spin_v>6.5f && cont.skill.flip==5) 
			  {
			    cont.speed_spin_v = 6.5f;
			    death = true;
              }
		     else if (cont.speed_spin_v>7.5f && cont.skill.flip==6) 
			  {
			    cont.speed_spin_v = 7.5f;
			    death = true;
              }
	         
	   }    
	   else if ((valueFlip>=0.3f && valueFlip<=0.5f  && cont.skill.flip>0) || 
		        cont.GOBTrickData[0]==10)//backflip
	   {
		if (cont.tr.flip.energy<=cont.E.difEnergy)
	      {
	        cont.num_spin = 10; 
	        
		  }
		  else lowEnergy = true;
		    	
	         cont.angle_spin_v = 360+cont.angle_back;
	         cont.speed_spin_v = (cont.angle_spin_v/360)*(10-cont.distance_jump);
			
	   }
	   else if (valueFlip!=0 )//backflip calc
	   {
		if (cont.tr.flip.energy<=cont.E.difEnergy)
	      {
	        cont.num_spin = 10; 
	        
		  }
		  else lowEnergy = true;
	         cont.angle_spin_v = 360+cont.angle_back;
			 // Below 0.3 the angle scales linearly: 0.15 halves 360+angle_back. Above that it
			 // grows, so 0.6 gives ×1.75.
			 if (valueFlip<0.3f )
	          cont.angle_spin_v *= valueFlip/0.3f;
	         else cont.angle_spin_v *= 1+valueFlip/0.8f;
	         cont.speed_spin_v = (cont.angle_spin_v/360)*(10-cont.distance_jump);
			
			 death= true;
	   }   
	   //FRONT
	   else if ((valueFront>=0.8f && cont.skill.flip>5) || 
		        cont.GOBTrickData[0]==110)
	   {
		if (cont.tr.frontflip.energy<=cont.E.difEnergy)
	      {
	        cont.num_spin = 110; 
	        
		  }
		  else lowEnergy = true;
	         cont.angle_spin_v = 720+cont.angle_front;
	         // Frontflips use negative speed, the opposite rotation sense to backflips.
	         cont.speed_spin_v = -(cont.angle_spin_v/360)*(10-cont.distance_jump);
			 if (cont.speed_spin_v<-7 && cont.skill.flip==6) 
			  {
			    cont.speed_spin_v = -7;
			    death = true;
              }
	   }              
	   else if ((valueFront>=0.3f && valueFront<=0.5f && cont.skill.flip>2) || 
		        cont.GOBTrickData[0]==11) 
	   {
		if (cont.tr.frontflip.energy<=cont.E.difEnergy)
	      {
	        cont.num_spin = 11; 
	        
		  }
		  else lowEnergy = true;
	         cont.angle_spin_v = 360+cont.angle_front;
	         cont.speed_spin_v = -(cont.angle_spin_v/360)*(10-cont.distance_jump);
			
	   }
	   else if (valueFront>0 )//frontflip calc
	   {
		if (cont.tr.frontflip.energy<=cont.E.difEnergy)
	      {
	        cont.num_spin = 11; 
	        
		  }
		  else lowEnergy = true;
	         cont.angle_spin_v = 360+cont.angle_front;
			 if (valueFront<0.3f )
	          cont.angle_spin_v *= valueFront/0.3f;
	         else cont.angle_spin_v *= 1+valueFront/0.8f;
	         cont.speed_spin_v =-(cont.angle_spin_v/360)*(10-cont.distance_jump);
			
			 death= true;
	   }
	    //SPIN
	   else if ((value360>=0.8f && cont.skill.threesixty>=4) || cont.GOBTrickData[0]==120)//720
	   {
		if (cont.tr.spin.energy*1.5f<=cont.E.difEnergy)
	      {
	        cont.num_spin = 120;
	        
		  }
		  else lowEnergy = true;
	         // Spins add transfer_angle; the opposite spins below subtract it and negate the
	         // speed.
	         cont.angle_spin_h = 720+cont.transfer_angle;
	         cont.speed_spin_h = (cont.angle_spin_h/360)*(10-cont.distance_jump);
	         print("720");
	   }
	   else if (value360>=0.3f && value360<=0.5f  && cont.skill.threesixty>0 || 
		        cont.GOBTrickData[0]==12)//opposite 360
	   {
		if (cont.tr.spin.energy<=cont.E.difEnergy)
	      {
	        cont.num_spin = 12;
	        
		  }
		 else lowEnergy = true; 
	         cont.angle_spin_h = 360+cont.transfer_angle;
	         cont.speed_spin_h = (cont.angle_spin_h/360)*(10-cont.distance_jump);
			
	   }
	   else if (value360>0)//720 calc
	   {
		if (cont.tr.spin.energy<=cont.E.difEnergy)
	      {
	        cont.num_spin = 12;
	        
		  }
		 else lowEnergy = true; 
	         cont.angle_spin_h = 360+cont.transfer_angle;
			if (value360<0.3f )
	         cont.angle_spin_h *= value360/0.3f;
	        else cont.angle_spin_h *= 1+value360/0.8f;
	         cont.speed_spin_h = (cont.angle_spin_h/360)*(10-cont.distance_jump);
			death= true;
	   }
	   else if (valueOpo360>=0.8f && cont.skill.threesixty>4|| 
		        cont.GOBTrickData[0]==130)//opposite 720
	   {
		    cont.angle_spin_h = 720-cont.transfer_angle;
	        cont.speed_spin_h = -(cont.angle_spin_h/360)*(10-cont.distance_jump);
		if (cont.tr.spin.energy*1.5f<=cont.E.difEnergy)
	      {
	        cont.num_spin = 130;
	        
		  }
		  else lowEnergy = true;
	   }
	   else if (valueOpo360>=0.3f && valueOpo360<=0.5f && cont.skill.threesixty>3 ||
		    cont.GOBTrickData[0]==13)//360
	   {
		    cont.angle_spin_h = 360-cont.transfer_angle;
	        cont.speed_spin_h = -(cont.angle_spin_h/360)*(10-cont.distance_jump);
		if (cont.tr.spin.energy<=cont.E.difEnergy)
	      {
	        cont.num_spin = 13;
	        
		  }
		 else lowEnergy = true;
	   }
	   else if (valueOpo360>0)
	   {
		    cont.angle_spin_h = 360-cont.transfer_angle;
			if (valueOpo360<0.3f )
	         cont.angle_spin_h *= valueOpo360/0.3f;
	        else cont.angle_spin_h *= 1+valueOpo360/0.8f;	        
	        cont.speed_spin_h = -(cont.angle_spin_h/360)*(10-cont.distance_jump);
		if (cont.tr.spin.energy<=cont.E.difEnergy)
	      {
	        cont.num_spin = 13;
	        
		  }
		 else lowEnergy = true;
		 death= true;
	   }       
	
	//GOOD BALANCE ASSIST-----------------
	 if (cont.GOB && !cont.GOBRepeat && !death)
 		cont.GOBTrickData[0] = cont.num_spin;
	 // Replaces the trick name set by CheckSpin.
	 if (lowEnergy)
		text[0].text = "LOW ENERGY!";		 
	 FU = false;
	}
}
