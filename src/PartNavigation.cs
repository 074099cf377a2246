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

/// <summary>
/// The paintable parts of each bike, indexed like ChangeRenderBike ("Bike" - 1). The texture of a
/// part is kept under "Paint_bike_part" and loaded back from Resources/paint.
/// </summary>
public class PartNavigation : MonoBehaviour {
	public PaintBike[] bikes;
	public int numBike;
	public int NumberOfPart;

	public void Start() {
		loadColor();
	}

	public void saveColor() {
		PaintPart[] parts = bikes[numBike].parts;
		for(int i = 0; i < parts.Length; i++)
			if(!string.IsNullOrEmpty(parts[i].textureFilename))
				PlayerPrefs.SetString("Paint_" + numBike + "_" + i, parts[i].textureFilename);
	}

	public void loadColor() {
		numBike = PlayerPrefs.GetInt("Bike") - 1;
		PaintPart[] parts = bikes[numBike].parts;
		for(int i = 0; i < parts.Length; i++){
			if(!PlayerPrefs.HasKey("Paint_" + numBike + "_" + i))
				continue;
			parts[i].textureFilename = PlayerPrefs.GetString("Paint_" + numBike + "_" + i);
			Texture texture = Resources.Load("paint/" + parts[i].textureFilename) as Texture;
			if(texture != null){
				parts[i].material.mainTexture = texture;
				parts[i].material.color = Color.white;
			}
		}
	}
}
