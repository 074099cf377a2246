using UnityEngine;

[System.Serializable]
public class PaintPart {
	public Material material;
	public string textureFilename;
}

[System.Serializable]
public class PaintBike {
	public PaintPart[] parts;
}

public class PartNavigation : MonoBehaviour {
	public PaintBike[] bikes;
	public int numBike;
	public int NumberOfPart;

	public void saveColor() {
	}

	public void loadColor() {
	}
}
