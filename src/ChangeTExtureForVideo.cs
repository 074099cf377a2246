/*
 * Cycles clothing looks on fixed physics steps. Within each delay-long cycle of count, one step
 * loads the next helmet texture from Resources/cshop, another loads a random T-shirt texture, and
 * a third tints every part and advances numCloth.
 */
using UnityEngine;

public class ChangeTExtureForVideo : MonoBehaviour {
	public int delay = 2;
	public int offset = 2;
	public Material helemet_mat;
	public Material tshirt_mat;
	int count=0;
	public string[] filename_helmet;
	public string[] filename_tshirt;
	public Material[] parts;
	public Color[] colors;
	public int numCloth=0;
	
	public virtual void FixedUpdate () {
	
	if (count % delay == 0)
		{
			// Wraps numCloth back to 0 after the last helmet name.
			if(filename_helmet.Length == numCloth) numCloth = 0;
			helemet_mat.mainTexture =Resources.Load("cshop/"+ filename_helmet[numCloth]) as Texture;
		}
		else if (count % delay == offset)
		{
			// The int overload of Random.Range excludes its upper bound, so this picks an index
			// from 0 to 13.
			tshirt_mat.mainTexture = Resources.Load("cshop/" + filename_tshirt[Random.Range(0, 14)] ) as Texture;
		}
		else if ( count % delay == offset*2){
			for(int i=0; i<parts.Length;i++)parts[i].color = colors[numCloth];
			numCloth++;
		}
		
		count++;
	}
	
	
}
