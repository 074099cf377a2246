/*
 * Builds a grid of shop cards from items, then handles selection, purchase and preview through
 * itemClick. Each card's state objects are found by child name and cached on its itemCard, so
 * setItems or SetStaticItems must run before any click. currentItem is the selected index, and -1
 * means none. In helmet shops a click writes TypeHelmet as a preview, and Disable, destroyOld and
 * EnableBought copy LastTypeHelmet back over it. LastTypeHelmet is updated only by Awake, by
 * OnEnable and by clicks on owned helmets.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class itemCard{
	public string name;
	public Sprite image;
	public string filename;
	public string article ;
	public  int price;
	public  GameObject select ;
	public  GameObject selectBuyed ;
	public GameObject @lock;
	public  GameObject deSelect ;
	public  GameObject deSelectBuyed;
	public  GameObject buying;
	public  string type;
	public  Texture2D texture;
	public  Material material;
	public  Color32 color;
	
	
	}
	
[System.Serializable]
public class UIShop : MonoBehaviour {
	
	public GameObject itemPrefab;
	public itemCard[] items;
	
	public GameObject sizeArea; //area where show items
	
	
	public float CountInLine; //count items in line
	private float padding; //interval
	private float width; //width item
	
	private RectTransform itemRect; 
	public float PosY;
	public float PosX;
	public int currentItem;
	public string ShopName;
	/// <summary>
	/// Helmet handling depends on the first item's type, so items must not be empty.
	/// </summary>
	void Awake(){
		if(items[0].type == "helmet")
			PlayerPrefs.SetString("LastTypeHelmet",PlayerPrefs.GetString("TypeHelmet"));
	}
	
	public void OnEnable () {
		// Clears the old cards and resets PosX, PosY and currentItem before the grid is laid out
		// again.
		destroyOld();
		itemRect = itemPrefab.GetComponent<RectTransform>();
		// Splits the leftover width across the cards in a line. An area 600 wide with cards 150
		// wide and 3 per line gives (600-450)/3 = 50.
		padding = (sizeArea.GetComponent<RectTransform>().rect.width - (itemRect.rect.width*CountInLine))/CountInLine;
		
		if(items[0].type == "helmet")
			PlayerPrefs.SetString("LastTypeHelmet",PlayerPrefs.GetString("TypeHelmet"));
			
		setItems();
		
	}
	
	public void EnableBought(){
		if(items[0].type == "helmet")
			PlayerPrefs.SetString("TypeHelmet",PlayerPrefs.GetString("LastTypeHelmet"));
		
	}
	
	// Update is called once per frame
	public void Update () {
		// A single new touch while a card is selected calls Disable.
		if(Input.touchCount == 1)
		if(Input.GetTouch(0).phase == TouchPhase.Began)
		if(currentItem != -1){
			Disable();
			}
	}
	
	public void Disable(){
		if(currentItem!= -1){
			// Owned non-colour items stay selected and keep currentItem. Owned colour items and
			// unowned items show their deselected state and reset currentItem to -1.
			if(Player.checkBArticle(items[currentItem].article)){
				if(items[currentItem].type=="color"){
					items[currentItem].deSelectBuyed.active = true;
					currentItem = -1;
				}
				}
			else{
					items[currentItem].deSelect.active = true;
					currentItem = -1;
				}
			
			
			}
		if(items[0].type=="helmet")
		PlayerPrefs.SetString("TypeHelmet",PlayerPrefs.GetString("LastTypeHelmet"));
	
	}
	
	public void destroyOld () {
		// Destroy waits until the end of the frame, so childCount does not change during the loop
		// and every index stays valid.
		for( int i =0;i!=transform.childCount;i++){
			Destroy(transform.GetChild(i).gameObject);
			}
		if(items[0].type == "helmet")
			PlayerPrefs.SetString("TypeHelmet",PlayerPrefs.GetString("LastTypeHelmet"));
			PosX = 0;
			PosY = 0;
			currentItem = -1;
		
		}
		
	/// <summary>
	/// numItem is an action and an index joined by an underscore, such as "BUY_3". A buy resets
	/// currentItem to -1, so the first-click branch below then selects item 3 and shows selectBuyed
	/// if the purchase went through.
	/// </summary>
	public void itemClick(string numItem){
		string[] data = numItem.Split("_"[0]);
		
		// Clicking an unowned card whose select object is showing also attempts a purchase.
		if(data[0]=="BUY" || items[int.Parse(data[1])].select.active){
			bool temp = buyItem(int.Parse(data[1]));
			currentItem = -1;
			}
			
		// Moving from one selected card to another highlights the new card, shows the deselected
		// state on the old one and applies the new item. Clicking the card that is already
		// selected does nothing here.
		if(currentItem != int.Parse(data[1]) && currentItem != -1){
			if(Player.checkBArticle(items[int.Parse(data[1])].article)){
			items[int.Parse(data[1])].selectBuyed.active = true;
			// Only owned items store the choice, using the item's type as the key and its
			// encrypted filename as the value.
			PlayerPrefs.SetString(items[int.Parse(data[1])].type,Crypt.Encrypt(items[int.Parse(data[1])].filename));
			if(items[int.Parse(data[1])].type=="helmet" || items[int.Parse(data[1])].type=="fullhelmet"){
				PlayerPrefs.SetString("LastTypeHelmet",items[int.Parse(data[1])].type);
			}
			}
				else items[int.Parse(data[1])].select.active = true;

			if(Player.checkBArticle(items[currentItem].article))
				items[currentItem].deSelectBuyed.active = true;
			else
				items[currentItem].deSelect.active = true;
			
			// Non-colour items preview by replacing the material's main texture, while colour
			// items go through PaintEnable.
			if(items[int.Parse(data[1])].type!="color")
				items[int.Parse(data[1])].material.mainTexture = items[int.Parse(data[1])].texture;
			else{
				PaintEnable(int.Parse(data[1]));
				
			}
			if(items[int.Parse(data[1])].type=="helmet" || items[int.Parse(data[1])].type=="fullhelmet")
			PlayerPrefs.SetString("TypeHelmet",items[int.Parse(data[1])].type);
			currentItem = int.Parse(data[1]);
			}
		else if(currentItem != int.Parse(data[1]) && currentItem == -1){ //if is first click
			if(Player.checkBArticle(items[int.Parse(data[1])].article)){
			items[int.Parse(data[1])].selectBuyed.active = true;
			PlayerPrefs.SetString(items[int.Parse(data[1])].type,Crypt.Encrypt(items[int.Parse(data[1])].filename));
			if(items[int.Parse(data[1])].type=="helmet" || items[int.Parse(data[1])].type=="fullhelmet"){
				PlayerPrefs.SetString("LastTypeHelmet",items[int.Parse(data[1])].type);
			}
			}
			else items[int.Parse(data[1])].select.active = true;	
				
			if(items[int.Parse(data[1])].type!="color")
				items[int.Parse(data[1])].material.mainTexture = items[int.Parse(data[1])].texture;
			else
					PaintEnable(int.Parse(data[1]));
			
			if(items[int.Parse(data[1])].type=="helmet" || items[int.Parse(data[1])].type=="fullhelmet")
			PlayerPrefs.SetString("TypeHelmet",items[int.Parse(data[1])].type);
			currentItem = int.Parse(data[1]);
		}
		
	}
	

	/// <summary>
	/// Charges the price through Player.buyItemByCash. Only when the charge succeeds does it record
	/// the article, hide the lock, show buying and store the item under its type.
	/// </summary>
	public bool buyItem(int num){
		if(Player.buyItemByCash(items[num].price)){
			Player.bArticle.Add(items[num].article);
			items[num].@lock.active = false;
			Player.buyItemByCash(0);
			Debug.Log("BUY ITEM: "+Player.getStringBArticle());
			items[num].buying.SetActive(true);
			PlayerPrefs.SetString(items[num].type,Crypt.Encrypt(items[num].filename));
			return true;
		}
		else{
			Debug.Log("DONT SALE");
			return false;
		}
	}
	
	/// <summary>
	/// Rebinds the state objects from cards already under sizeArea without creating any. Unlike
	/// setItems, it does not assign buying.
	/// </summary>
	public void SetStaticItems(){
	// Walks the children from last to first; child i is item i, as setItems lays them out.
	for(int i = items.Length-1;i!=-1;i--){
			GameObject item = sizeArea.transform.GetChild(i).gameObject;
			
			if(Player.checkBArticle(items[i].article))
				item.transform.Find("cost").gameObject.active = false;
			else
				item.transform.Find("cost/value").GetComponent<Text>().text = ""+items[i].price;
			
				items[i].select = item.transform.Find("selectItem").gameObject;
				items[i].selectBuyed = item.transform.Find("selectItem if buying").gameObject;
				items[i].deSelect = item.transform.Find("deSelectItem").gameObject;
				items[i].deSelectBuyed = item.transform.Find("deSelectItem if buying").gameObject;
				items[i].@lock = item.transform.Find("cost").gameObject;
			}
	
	}
	
	/// <summary>
	/// Lays cards out left to right with CountInLine per row, and PosX grows before each placement.
	/// With width 150 and padding 50, a row sits at x 200, 400 and 600. Each new row moves PosY
	/// down by padding plus height and starts x again at 200.
	/// </summary>
	public void setItems(){
		for(int i = 0;i!=items.Length;i++){
			GameObject item = Instantiate(itemPrefab);
			item.transform.SetParent(sizeArea.transform,true);
			PosX+=itemRect.rect.width+padding;
			
			if(i%CountInLine == 0 && i!=0){
				PosY+=(padding+itemRect.rect.height)*-1;
				PosX = (itemRect.rect.width+padding);
				}
			item.GetComponent<RectTransform>().anchoredPosition = new Vector2(PosX,PosY);
			
			// Colour items with an empty filename show a flat tint of their colour, and every
			// other card shows its sprite.
			if(items[i].type!="color")
			item.transform.Find("item_mask/item_card").GetComponent<Image>().sprite=items[i].image;
			else{
				if(items[i].filename == string.Empty)
					item.transform.Find("item_mask/item_card").GetComponent<Image>().color=items[i].color;
				else
					item.transform.Find("item_mask/item_card").GetComponent<Image>().sprite=items[i].image;
				
				}
			item.GetComponent<ItemButton>().num = i;
			item.transform.localScale = new Vector3(1,1,1);
			
			// Owned items hide the cost object, which is also cached as the lock.
			if(Player.checkBArticle(items[i].article))
				item.transform.Find("cost").gameObject.active = false;
			else
				item.transform.Find("cost/value").GetComponent<Text>().text = ""+items[i].price;
			
				items[i].@lock = item.transform.Find("cost").gameObject;
				items[i].select = item.transform.Find("selectItem").gameObject;
				items[i].selectBuyed = item.transform.Find("selectItem if buying").gameObject;
				items[i].deSelect = item.transform.Find("deSelectItem").gameObject;
				items[i].deSelectBuyed = item.transform.Find("deSelectItem if buying").gameObject;
				items[i].buying = item.transform.Find("Buying").gameObject;
			}
		}
		
		/// <summary>
		/// Stores the paint choice: the filename if the item has one, otherwise its r, g and b
		/// bytes as ints from 0 to 255. Color_Buyed is set to 1 only for owned items and is never
		/// cleared here.
		/// </summary>
		public void PaintEnable(int num){
			
				if(items[num].filename!=string.Empty)
					PlayerPrefs.SetString("Color_FileName",items[num].filename); //if need use image
				else{
					PlayerPrefs.SetInt("Color_x",(int)items[num].color.r); //r
					PlayerPrefs.SetInt("Color_y",(int)items[num].color.g); //g
					PlayerPrefs.SetInt("Color_z",(int)items[num].color.b); //b
					Debug.Log("COLOR:"+items[num].color.r);
					}
					
				if(Player.checkBArticle(items[num].article)){
						PlayerPrefs.SetInt("Color_Buyed",1); 
					Debug.Log("apply aricle "+items[num].article);
					}
				
				

		}
		}
