using UnityEngine;

public class AudioPitch : MonoBehaviour {

	// Use this for initialization
	AudioSource audi;
	
	public virtual void Start () {
		audi= gameObject.GetComponent(typeof(AudioSource)) as AudioSource;
	}
	
	// Update is called once per frame
	public virtual void Update () {
		// Only in the Crane scene does pitch follow Time.timeScale, so slow motion lowers the
		// pitch with the time scale.
		if(Application.loadedLevelName=="Crane")audi.pitch=Time.timeScale;
		
	}
}
