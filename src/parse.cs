using UnityEngine;
using System;
using System.Globalization;

/// <summary>
/// The recorded ride of the loaded level, one Data and one DataCam a frame.
/// </summary>
public class parse : MonoBehaviour {
	public Data[] result;
	public DataCam[] resultCam;
	public Data[] content;
	public DataCam[] contentCam;
	public bool handSet, camSet;

	// The letters of the recording's fields, in the order Load keeps their values.
	const string fields = "tfrabuvwdkxyzphoXYZPHO";

	// Awake runs before any Start, so ControllerStates.Start finds the recording loaded.
	public virtual void Awake () {
		Load(Application.loadedLevelName);
	}

	/// <summary>
	/// Reads Resources/Recordings/scene, one frame a line. A line is letters each followed by a
	/// value, e.g. "f0 z12.5 y0.3"; a field a line leaves out keeps the previous frame's value (all
	/// start at 0). t trigger, f and r the wheels on the ground, a and b their rpm, u v w velocity,
	/// d ride, k fork angle, x y z and p h o the bike's position and rotation, X Y Z and P H O the
	/// camera's.
	/// </summary>
	public virtual void Load (string scene) {
		TextAsset file = (TextAsset)Resources.Load("Recordings/" + scene);
		if (file == null) return; // a scene with no recording, such as the editor's
		string[] lines = file.text.Split(new char[] {'\n'}, StringSplitOptions.RemoveEmptyEntries);
		result = new Data[lines.Length];
		resultCam = new DataCam[lines.Length];
		content = new Data[lines.Length];
		contentCam = new DataCam[lines.Length];
		float[] v = new float[fields.Length];
		for (int i = 0; i < lines.Length; i++) {
			foreach (string token in lines[i].Split(new char[] {' ', '\r'}, StringSplitOptions.RemoveEmptyEntries))
				v[fields.IndexOf(token[0])] = float.Parse(token.Substring(1), CultureInfo.InvariantCulture);
			result[i] = new Data { trigger = (int)v[0], WheelFGround = (int)v[1], WheelRGround = (int)v[2],
				WheelFrpm = v[3], WheelRrpm = v[4], velocity = new Vector3(v[5], v[6], v[7]), ride = (int)v[8],
				forkRotZ = v[9], bikePos = new Vector3(v[10], v[11], v[12]), bikeRot = new Vector3(v[13], v[14], v[15]) };
			resultCam[i] = new DataCam { pos = new Vector3(v[16], v[17], v[18]), rot = new Vector3(v[19], v[20], v[21]) };
		}
	}
}
