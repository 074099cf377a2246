/*
 * Builds and runs a horizontal shop. createShop makes one button per entry of items, wires each
 * button's lock and select children back into the entry, and unlocks owned items. itemClick
 * receives commands shaped ACTION_index. It buys with cash through Player, except for article
 * "70", and previews the item either as a model when showModel is set or as a texture on material.
 * Choices go to PlayerPrefs: the bike as a mapped Bike integer, other items as an encrypted
 * filename under their type key, plus TypeHelmet. closeShop undoes a preview of an unowned item,
 * and Update finishes the article "70" purchase once BMX24 decrypts to "yes".
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;
using System.Collections.Generic;

/// <summary>
/// One shop entry; createShop overwrites lock and select with children of the created button, and
/// price must parse as an integer for a cash purchase.
/// </summary>
[System.Serializable]
public class item{
	public GameObject @lock;
	public GameObject buy;
	public string price;
	public string name;
	public GameObject select;
	public string	article;
	public Sprite imageItem;
	public string filename;
	public GameObject forShowModel;
	public Texture forShowTexture;
	public string type;
}




[System.Serializable]
public class UIItemManager : MonoBehaviour {

	public Swype swype;
	public GameObject itemPrefab;
	public item[] items;
	public Material material;
	public bool showModel;
	public PartNavigation partNav;
	public GameObject closedImage;
	public int selectNow;
	public int visibleItemInRaw;
	public int lastBoughtThing;
	public GameObject msgVBIKE;
	/// <summary>
	/// Shop index unlocked when the article "70" purchase completes; it is 6 until a BUY click on
	/// that item sets it.
	/// </summary>
	private int VBikeNum = 6;

	/// <summary>
	/// Set by ClampPos to the item the strip snaps to.
	/// </summary>
	public int nearItem;

	// Use this for initialization
	public virtual void Start () { 
		createShop();
		// Snapshot of the helmet type that closeShop restores if the shop closes on an unowned
		// item.
		PlayerPrefs.SetString ("LastTypeHelmet", PlayerPrefs.GetString ("TypeHelmet"));

	}
	
	// Update is called once per frame
	public virtual void Update () {




		// Needs both the pending BuyingBMX24 flag and BMX24 decrypting to "yes"; deleting the flag
		// makes this run once per purchase.
		if(PlayerPrefs.HasKey("BuyingBMX24") && PlayerPrefs.HasKey("BMX24") && Crypt.Decrypt(PlayerPrefs.GetString("BMX24")) == "yes"){
			Player.bArticle.Add("70");
			items[VBikeNum].@lock.SetActive(false);
			Player.buyItemByCash(0);
			PlayerPrefs.DeleteKey("BuyingBMX24");
			msgVBIKE.active = false;
		}
		
		// Any swipe resets the view to the saved bike.
		if(swype.swype != Swype.SwipeMode.None){
			EnableCurrentBike();
		}


	}

	public virtual void EnableCurrentBike(){
		for(int i = 0; i < items.Length; i++){
			items[i].forShowModel.active = false;
			items[i].select.active = false;
		}
				// Bike holds a prefs value that SwitchPrefsToShop maps back to a shop index, for
				// example 7 to 5.
				items[SwitchPrefsToShop(PlayerPrefs.GetInt ("Bike"))].select.active = true;
		items[SwitchPrefsToShop(PlayerPrefs.GetInt ("Bike"))].forShowModel.SetActive(true);
		closedImage.SetActive(false);
	}
				  
	public virtual void itemClick(string command){	
		// Part 0 is the action and part 1 the item index, which must parse and lie inside items;
		// any action other than BUY only selects.
		string[] commands = command.Split(new string[] {"_"}, System.StringSplitOptions.None);
		
 		if(items[int.Parse(commands[1])].article == "70"){
			msgVBIKE.active = true;
				Dictionary <string, object> parameters = new Dictionary<string, object>();
				parameters.Add("IAP", 1);
				Analytics.CustomEvent("Open vip bike", parameters);
		}else{
			msgVBIKE.active = false;
		}
			
		if(commands[0] == "BUY"	){
			if(items[int.Parse(commands[1])].article == "70"){
			VBikeNum = int.Parse(commands[1]);
			PlayerPrefs.SetInt("BuyingBMX24", 1);
				// If BMX24 already reads "yes" the item unlocks at once; otherwise the flag set
				// above lets Update finish it later.
				if(PlayerPrefs.HasKey("BMX24") && Crypt.Decrypt(PlayerPrefs.GetString("BMX24")) == "yes" ){	
					Player.bArticle.Add(items[int.Parse(commands[1])].article);
					items[int.Parse(commands[1])].@lock.SetActive(false);
					Player.buyItemByCash(0);
				} 
				
			
				
			}else{
		// Nothing is bought or saved when buyItemByCash returns false.
		if(Player.buyItemByCash(int.Parse(items[int.Parse(commands[1])].price))){
			Debug.Log("BUY");
			Player.bArticle.Add(items[int.Parse(commands[1])].article);
			items[int.Parse(commands[1])].@lock.SetActive(false);
			Player.buyItemByCash(0);
			lastBoughtThing = int.Parse(commands[1]);
			
			// In texture mode, a bought item is equipped at once by storing its encrypted filename
			// under its type key.
			if(!showModel){
				PlayerPrefs.SetString(items[int.Parse(commands[1])].type, Crypt.Encrypt(items[int.Parse(commands[1])].filename));
			}

			// TypeHelmet is stored as a string, as ChangeHelmet reads it. Other types leave it unchanged.
			if(items[int.Parse(commands[1])].type == "helmet"){
				PlayerPrefs.SetString("TypeHelmet", "helmet");
			}else if(items[int.Parse(commands[1])].type == "fullhelmet") {
				PlayerPrefs.SetString("TypeHelmet", "fullhelmet");
				Debug.Log("check ff");
			}
			// Refreshing the snapshot stops closeShop from reverting a helmet type that was just
			// paid for.
			PlayerPrefs.SetString ("LastTypeHelmet", PlayerPrefs.GetString ("TypeHelmet"));
		}
			}

			
			
			
			
		}
		
		  // The clicked model is shown even when locked; only owned items or index 0 are saved,
		  // and closedImage marks a locked preview.
		  if(showModel){
			for(int i = 0; i < items.Length; i++){
					items[i].forShowModel.active = false;
					items[i].select.active = false;
				}
				
			items[int.Parse(commands[1])].forShowModel.active = true;
			items[int.Parse(commands[1])].select.active = true;
							
			if(Player.checkBArticle(items[int.Parse(commands[1])].article) || int.Parse(commands[1]) == 0){
				// Example: shop index 5 is stored as Bike 7.
				PlayerPrefs.SetInt("Bike", SwitchShopToPrefs(int.Parse(commands[1])));
				partNav.loadColor();
				closedImage.SetActive(false);
			}else{
				closedImage.SetActive(true);
			}
		  }else{
				// The shared material shows the preview texture, and the select marker moves from
				// selectNow to the clicked item.
				material.mainTexture = items[int.Parse(commands[1])].forShowTexture;
				items[int.Parse(commands[1])].select.active = true;
			if(selectNow != int.Parse(commands[1]))	{		
				items[selectNow].select.active = false;
				
			} 	
				if(Player.checkBArticle(items[int.Parse(commands[1])].article) || int.Parse(commands[1]) == 0){
					PlayerPrefs.SetString(items[int.Parse(commands[1])].type, Crypt.Encrypt(items[int.Parse(commands[1])].filename));					
					closedImage.SetActive(false);
				}else{					
					closedImage.SetActive(true);
				}
		  }


		Debug.Log(PlayerPrefs.GetInt("Bike"));
		selectNow = int.Parse(commands[1]);

			// TypeHelmet follows the clicked item even when it is not owned; closeShop restores it
			// from LastTypeHelmet.
			if(items[int.Parse(commands[1])].type == "helmet"){
				PlayerPrefs.SetString("TypeHelmet", "helmet");
			}else if(items[int.Parse(commands[1])].type == "fullhelmet") {
				PlayerPrefs.SetString("TypeHelmet", "fullhelmet");
			}

		
		
	}
	
	public virtual void closeShop(){
		// For an unowned selection, puts back the helmet type and reloads the texture from
		// Resources under "cshop/" using the filename saved for that item's type.
		if(!Player.checkBArticle(items[selectNow].article)){
			PlayerPrefs.SetString ("TypeHelmet", PlayerPrefs.GetString ("LastTypeHelmet"));
		if(PlayerPrefs.HasKey(items[selectNow].type)){
		string loadStr = Crypt.Decrypt(PlayerPrefs.GetString(items[selectNow].type));
			material.mainTexture = Resources.Load("cshop/" + loadStr) as Texture;
		}
		}
	}
	
	private void createShop() {
		float width = ((RectTransform)itemPrefab.GetComponent(typeof(RectTransform))).rect.width;
        // Spreads leftover width over the whole items that fit: a rect 520 wide with items 100
        // wide gives 520 / 5 - 100 = 4.
        float gap = (((RectTransform)GetComponent(typeof(RectTransform))).rect.width / (Mathf.Floor(((RectTransform)GetComponent(typeof(RectTransform))).rect.width / width))) - width;
		for (int i = 0; i < items.Length; i++) {
			
			// Items are spaced width + gap - 1 apart, starting at x = 65; with width 100 and gap
			// 4, item 2 sits at 271.
			GameObject temp = (GameObject)Instantiate(itemPrefab);
			temp.transform.SetParent(transform, true);
			((RectTransform)temp.GetComponent(typeof(RectTransform))).localScale = new Vector3(0.95f, 0.95f, 0.95f);
			
			((RectTransform)temp.GetComponent(typeof(RectTransform))).anchoredPosition = new Vector2(i * (width + gap -1) + 65, 0);
			((ItemButton)temp.transform.GetComponent(typeof(ItemButton))).num = i;
			((Text)temp.transform.Find("title").GetComponent(typeof(Text))).text = items[i].name;
			((Image)temp.transform.Find("bg").GetComponent(typeof(Image))).sprite = items[i].imageItem;
			((Text)temp.transform.Find("lock/buy/price").GetComponent(typeof(Text))).text = items[i].price + "$";
			
			
			items[i].select = temp.transform.Find("active").gameObject;
			items[i].@lock	= temp.transform.Find("lock").gameObject;
			
			// Owned items and the item with article "10" start unlocked.
			if(Player.checkBArticle(items[i].article) || items[i].article == "10"){
				items[i].@lock.SetActive(false);
			}
			
			RectTransform fix = (RectTransform)gameObject.GetComponent(typeof(RectTransform));

			((RectTransform)((Component)gameObject.transform.parent).GetComponent(typeof(RectTransform))).sizeDelta = new Vector2(60 + 100 * visibleItemInRaw,  86.16f);
			// With more items than visibleItemInRaw, the content is widened to 110 per item and
			// shifted to 55 per item minus 5 so it can scroll; otherwise the grandparent's
			// ScrollRect is turned off.
			if(items.Length > visibleItemInRaw){


				fix.sizeDelta = new Vector2( 110 * items.Length, 74);
				((RectTransform)GetComponent(typeof(RectTransform))).anchoredPosition = new Vector2(55 * items.Length - 5, 45);
			}else{
				ScrollRect scrollRect = (ScrollRect)gameObject.transform.parent.parent.GetComponent(typeof(ScrollRect));
				scrollRect.enabled = false;
			}
		}
		
		// In model mode the saved bike is marked and shown, and item 0 is always unlocked.
		if(showModel){
			items[SwitchPrefsToShop(PlayerPrefs.GetInt ("Bike"))].select.active = true;
			items[SwitchPrefsToShop(PlayerPrefs.GetInt ("Bike"))].forShowModel.SetActive(true);
			items[0].@lock.SetActive(false);
		}
		
	}

	public virtual void ClampPos(){
		// minDist holds the previous item's distance, not the best so far. Candidates lie 110
		// apart, so the distance first falls and then rises with i, and the last i that beats its
		// predecessor is the nearest. The strip then eases 5 * deltaTime of the way toward that
		// candidate minus 5, at y 45.
		float minDist = 5000;

		for(int i = 0; i < items.Length; i++){
			// The last term is 0 for an odd item count and +55 for an even one: 7 items give 0, 8
			// give 55.
			if(Mathf.Abs((55 - 110 * (0 - 5 + i) - ((RectTransform)gameObject.GetComponent(typeof(RectTransform))).anchoredPosition.x) + (items.Length % 2 -1)*-55 ) < Mathf.Abs(minDist)){
				nearItem = i;
			}

			minDist = Mathf.Abs(55 - 110 * (0 - 5 + i) - ((RectTransform)gameObject.GetComponent(typeof(RectTransform))).anchoredPosition.x + (items.Length % 2 -1)*-55);
		}

		((RectTransform)gameObject.GetComponent(typeof(RectTransform))).anchoredPosition = Vector2.Lerp(((RectTransform)gameObject.GetComponent(typeof(RectTransform))).anchoredPosition,
			new Vector2(55 - 110 * (0 - 5 + nearItem) - 5 + (items.Length % 2 -1)*-55, 45f),
			5 * Time.deltaTime);



	}
	
	/// <summary>
	/// Maps a shop index to the stored Bike value, for example 0 to 2 and 5 to 7; indices outside
	/// 0..6 give 0.
	/// </summary>
	public virtual int SwitchShopToPrefs(int num){
		int helpVar =0;
		switch(num){
		case 0 : helpVar = 2;
			break;
		case 1 : helpVar = 1;
			break;
		case 2 : helpVar = 4;
			break;
		case 3 : helpVar = 3;
			break;
		case 4 : helpVar = 5;
			break;
		case 5 : helpVar = 7;
			break;
		case 6 : helpVar = 6;
			break;
		}
		return helpVar;
	}
	
	/// <summary>
	/// Inverse of SwitchShopToPrefs; unlisted values, including the 0 returned when Bike is
	/// missing, give shop index 0.
	/// </summary>
	public virtual int SwitchPrefsToShop(int num){
		int helpVar =0;
		switch(num){
		case 2 : helpVar = 0;
			break;
		case 1 : helpVar = 1;
			break;
		case 4 : helpVar = 2;
			break;
		case 3 : helpVar = 3;
			break;
		case 5 : helpVar = 4;
			break;
		case 6 : helpVar = 6;
			break;
		
		case 7 : helpVar = 5;
			break;
		}
		return helpVar;
	}

	public virtual void buy24Bmx(){
		// Only sets the pending flag; Update completes the unlock once BMX24 reads "yes".
		PlayerPrefs.SetInt("BuyingBMX24", 1);
	}

	public virtual void  Main (){}
}
