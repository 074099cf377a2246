using UnityEngine;
using System.Collections;

[System.Serializable]
public class e : MonoBehaviour
{
	private ControllerStates cont;
	public GameObject[] @object;
	public Transform startTransform;
	public Transform targetTransform;
	public float posSpeed; 
	public float rotSpeed;
	private bool end;
	// Use this for initialization
	public virtual void Start()
	{
		cont= (ControllerStates)GameObject.FindWithTag("GUI").GetComponent("ControllerStates");						
		  Debug.Log("Cont = "+GameObject.FindWithTag("GUI").GetComponent("ControllerStates"));
		 // Destroy only takes effect at the end of the frame, so the lines below still run once
		 // even when the object is being removed. Without the intro it is over at once.
		 if (PlayerPrefs.GetInt("First load level")!=1)
			{ Destroy(gameObject); CheckEnd(); }
		StartCoroutine(ChangeObject());
		cont.camView.position=startTransform.position;
		cont.camView.rotation=startTransform.rotation;
		 }	
	/// <summary>
	/// Default speeds; values set in the Inspector replace these when the component is loaded.
	/// </summary>
	public e ()
	{
		posSpeed = 5f;
		rotSpeed =5f;
	}
	
	// Update is called once per frame
	public virtual void Update()
	{			
   if (!end)
	{
		// A lerp factor of speed times deltaTime gives an eased approach that slows near the
		// target, e.g. 5 times 0.02 closes 10% of the gap each frame.
		cont.camView.position = Vector3.Slerp (cont.camView.position, targetTransform.position, posSpeed * Time.deltaTime );
		cont.camView.rotation = Quaternion.Slerp (cont.camView.rotation, targetTransform.rotation, rotSpeed * Time.deltaTime);
	}
	else
	{
		 // Both speeds grow every frame after the end, by about 1.5 times deltaTime times 150% of
		 // their value, so the move to the first parsed camera speeds up over time.
		 posSpeed = Mathf.Lerp(posSpeed,posSpeed*2.5f,1.5f*Time.deltaTime);
		 rotSpeed = Mathf.Lerp(rotSpeed,rotSpeed*2.5f,1.5f*Time.deltaTime);
		 cont.camView.position = Vector3.Slerp (cont.camView.position, cont.Parse.resultCam[0].pos, Time.deltaTime * posSpeed);
		 cont.camView.rotation = Quaternion.Slerp (cont.camView.rotation, Quaternion.Euler(cont.Parse.resultCam[0].rot.x,cont.Parse.resultCam[0].rot.y,cont.Parse.resultCam[0].rot.z), rotSpeed * Time.deltaTime);
		 if (cont.START)
		     Destroy(gameObject);		
      }
	}
	
	/// <summary>
	/// The camera is put back at the start after two seconds, and the first object appears one
	/// second after that.
	/// </summary>
	public virtual IEnumerator ChangeObject()
	{
		yield return new WaitForSeconds(2.0f);
		cont.camView.position = startTransform.position;
		cont.camView.rotation = startTransform.rotation;
		yield return new WaitForSeconds(1.0f);
		@object[0].SetActive(true);		
	}
	
	/// <summary>
	/// Switches Update from the target transform to the first parsed camera pose; the intro's end
	/// ("End anim") lets ControllerStates start the ride.
	/// </summary>
	public virtual void CheckEnd()
	{
		end = true;	
		PlayerPrefs.SetInt("End anim", 1);
	}
	
}
