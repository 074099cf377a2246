/*
 * Builds a horizontal shop of paint items and applies the chosen one to the bike part selected in
 * PartNavigation. createShop instantiates a button per item and wires up its lock and selection
 * objects. itemClick takes commands of the form "ACTION_index", buys locked items with gold, and
 * applies the texture when the article is owned.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class paint
{
public GameObject @lock;
public GameObject buy;
public string price;
public string name;
public GameObject select; 
public string article;
public Sprite imageItem;
public string filename;
public Texture texture;
}

[System.Serializable]
public class UICustomPaint : MonoBehaviour 
{
//Inspector
public PartNavigation part;
public GameObject itemPrefab;
public paint[] items;
public Swype swype;
public int selectNow = 0;
public int visibleItemInRaw;
//End

public void Start () 
{
	createShop();
}

public void Update()
{
}

public void itemClick(string command)
{
	// Example: "BUY_3" splits into "BUY" and "3". Any other action only selects item 3, and also
	// applies its paint if it is already owned.
	string[] temp = command.Split(new char[] {'_'});
							
	items[int.Parse(temp[1])].select.active = true;
	
	// The previous highlight is cleared only when a different item is clicked, so clicking the
	// same one keeps it on.
	if(int.Parse(temp[1]) != selectNow)
		items[selectNow].select.active = false;
	
	Debug.Log(selectNow);
	
	if(temp[0] == "BUY")
	{
		// After a successful purchase the article is owned, so the owned check below applies the
		// texture a second time.
		if(Player.buyItemByGold(int.Parse(items[int.Parse(temp[1])].price)))
		{
			Player.bArticle.Add(items[int.Parse(temp[1])].article);
			items[int.Parse(temp[1])].@lock.SetActive(false);
			showTexture(int.Parse(temp[1]));
			
			Player.buyItemByCash(0);
		}
	}
	// USED
	if(Player.checkBArticle(items[int.Parse(temp[1])].article))
	{
		showTexture(int.Parse(temp[1]));
	}
	
	selectNow = int.Parse(temp[1]);
}

private void showTexture(int num)
{
	// Sets the texture with a white tint so no earlier color tints it, and records the filename
	// before saveColor persists the part.
	part.bikes[part.numBike].parts[part.NumberOfPart].material.mainTexture = items[num].texture;
	part.bikes[part.numBike].parts[part.NumberOfPart].material.color = Color.white;
	
	part.bikes[part.numBike].parts[part.NumberOfPart].textureFilename = items[num].filename;
						
	part.saveColor();
}

private void createShop()
{
	float width = itemPrefab.GetComponent<RectTransform>().rect.width;
	// The gap spreads the leftover row width evenly. For example, with 100-wide items, a 550-wide
	// row fits Floor(5.5) = 5, so the gap is 550 / 5 - 100 = 10.
	float gap = GetComponent<RectTransform>().rect.width / Mathf.Floor(GetComponent<RectTransform>().rect.width / width) - width;
	for(int i = 0; i < items.Length; i++)
	{
		GameObject p = Instantiate(itemPrefab) as GameObject;
		
		p.transform.SetParent(transform, true);
		p.GetComponent<RectTransform>().localScale = new Vector3(0.95f, 0.95f, 0.95f);
		// Items are laid out left to right from x = 65, each one width + gap - 1 further on.
		p.GetComponent<RectTransform>().anchoredPosition = new Vector2(i * (width + gap - 1) + 65, 0);
		
		p.transform.GetComponent<ItemButton>().num = i;
		
		p.transform.Find("title").GetComponent<Text>().text = items[i].name;
		p.transform.Find("bg").GetComponent<Image>().sprite = items[i].imageItem;
		p.transform.Find("lock/buy/price").GetComponent<Text>().text = items[i].price;
		items[i].select = p.transform.Find("active").gameObject;
		items[i].@lock = p.transform.Find("lock").gameObject;
		
		if(Player.checkBArticle(items[i].article))
			items[i].@lock.SetActive(false);
		
		// These size updates run inside the loop, once per item, with the same result each time.
		RectTransform t = gameObject.GetComponent<RectTransform>();
		gameObject.transform.parent.GetComponent<RectTransform>().sizeDelta = new Vector2(60 + 100 * visibleItemInRaw, 86.16f);
		// When there are more items than fit the visible row, the content widens to 110 per item.
		// Otherwise scrolling is turned off.
		if(items.Length > visibleItemInRaw)
		{
			t.sizeDelta = new Vector2(110 * items.Length, 74);
			gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(55 * items.Length - 5, 45);
		}
		else
		{
			ScrollRect script = gameObject.transform.parent.parent.GetComponent<ScrollRect>();
			script.enabled = false;
		}
	}
}
}
