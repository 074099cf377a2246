/*
 * Tests for the garage, the item grid shop, the clothes shop, and how the ride shows what was
 * bought. Each static helper adds a scene named "Scene" whose build action wires the objects by
 * hand, then loads it; objects made in the action reach the test through captured locals. The
 * constructor resets the shared player state, and each test then calls UI methods, runs frames and
 * checks cash, bought articles and PlayerPrefs keys.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Jobs 4 and 5: the garage (UIChangeBike, UIItemManager with models), the clothes shop (UIShop,
// UIItemManager with textures) and what the ride shows of them (ChangeRenderBike, loadClothes, ChangeHelmet).
public class ShopTests : GameTest
{
	/// <summary>
	/// xUnit builds a new instance for each test, so every test starts with 1000 cash, no bought
	/// articles, saved bike 2 and the plain helmet type.
	/// </summary>
	public ShopTests()
	{
		Player.cash = 1000;
		Player.bArticle.Clear();
		PlayerPrefs.SetInt("Bike", 2);
		PlayerPrefs.SetString("TypeHelmet", "helmet");
	}

	/// <summary>
	/// Every helper reuses the name "Scene" and loads it right after adding it.
	/// </summary>
	static void Scene(Action build)
	{
		Engine.AddScene("Scene", build);
		Engine.LoadScene("Scene");
	}

	static GameObject Child(GameObject parent, string name, bool active = true)
	{
		var go = new GameObject(name, typeof(RectTransform));
		// Passing false keeps local placement when parenting; the active flag is set after
		// parenting, so a card's toggles start hidden.
		go.transform.SetParent(parent.transform, false);
		go.SetActive(active);
		return go;
	}

	// A panel or page dot: its child 0 plays its transition.
	static GameObject Panel(string name, GameObject parent = null)
	{
		// Unity's object-to-bool test sends a null parent to a new root object.
		var go = parent ? Child(parent, name) : new GameObject(name);
		Child(go, "anim", false);
		// Panels start inactive, so the tests can see which one the UI turns on.
		go.SetActive(false);
		return go;
	}

	// The garage: free, cash, video-ad and VIP bikes, their panels and dots, the camera on its rig.
	static UIChangeBike Garage()
	{
		// The build action assigns ui; the tests use it as soon as Garage returns.
		UIChangeBike ui = null;
		Scene(() =>
		{
			ui = new GameObject("garage").AddComponent<UIChangeBike>();
			ui.ads = new GameObject("ads").AddComponent<UnityAds>();
			ui.openRect = Panel("open"); ui.closeRect = Panel("close");
			ui.closeVideoRect = Panel("video"); ui.closeVIPRect = Panel("vip");
			ui.rootIndicator = new GameObject("dots").transform;
			ui.priceText = new GameObject("price").AddComponent<Text>();
			ui.nameText = new GameObject("name").AddComponent<Text>();
			ui.btnNext = new GameObject("next").AddComponent<Button>();
			ui.btnPrev = new GameObject("prev").AddComponent<Button>();
			var cam = new GameObject("camera") { tag = "MainCamera" };
			cam.AddComponent<Camera>();
			cam.transform.parent = new GameObject("rig").transform;
			// Index by index the bikes are: free "10", 600 cash "30", video-ad "20", and "70" at
			// 5000, which the tests treat as the VIP bike.
			string[] articles = { "10", "30", "20", "70" };
			int[] prices = { 0, 600, 0, 5000 };
			ui.bike = new itemBike[4];
			for (int i = 0; i < 4; i++)
			{
				// One dot per bike, each with its own "anim" child.
				Panel("dot", ui.rootIndicator.gameObject);
				ui.bike[i] = new itemBike { name = "bmx" + i, article = articles[i], price = prices[i],
					@object = new GameObject("bmx"), deSelect = new GameObject("off"),
					lookFromOpen = new GameObject("near").transform, lookFromClose = new GameObject("far").transform };
			}
		});
		return ui;
	}

	// A grid card with the parts both shops look up.
	static GameObject Card()
	{
		var card = new GameObject("card", typeof(RectTransform));
		card.AddComponent<ItemButton>();
		Child(Child(card, "item_mask"), "item_card").AddComponent<Image>();
		Child(Child(card, "cost"), "value").AddComponent<Text>();
		foreach (string n in new[] { "selectItem", "selectItem if buying", "deSelectItem", "deSelectItem if buying", "Buying", "active" })
			Child(card, n, false);
		Child(card, "title").AddComponent<Text>();
		Child(card, "bg").AddComponent<Image>();
		Child(Child(Child(card, "lock"), "buy"), "price").AddComponent<Text>();
		return card;
	}

	// UIItemManager in its scroll view; model mode gets seven bikes, texture mode a helmet and a full face.
	static UIItemManager ItemManager(bool showModel)
	{
		UIItemManager shop = null;
		Scene(() =>
		{
			var view = new GameObject("view", typeof(RectTransform));
			shop = Child(view, "content").AddComponent<UIItemManager>();
			shop.showModel = showModel;
			shop.itemPrefab = Card();
			shop.swype = new GameObject("swype").AddComponent<Swype>();
			shop.partNav = new GameObject("paint").AddComponent<PartNavigation>();
			shop.partNav.bikes = new PaintBike[7];
			// Seven paint entries, one per model-mode item, each with no parts to paint.
			for (int i = 0; i < 7; i++) shop.partNav.bikes[i] = new PaintBike { parts = new PaintPart[0] };
			shop.closedImage = new GameObject("closed");
			shop.msgVBIKE = new GameObject("vip message");
			shop.material = new Material();
			shop.visibleItemInRaw = 1;
			// Articles come out as (i + 1) * 10, so item 2 is "30" and item 6 is "70", the
			// articles the bike test checks; a price of "700" leaves 300 from 1000.
			string[] types = showModel ? new[] { "", "", "", "", "", "", "" } : new[] { "helmet", "fullhelmet" };
			shop.items = new item[types.Length];
			for (int i = 0; i < types.Length; i++)
				shop.items[i] = new item { type = types[i], article = (i + 1) * 10 + "", price = "700", filename = types[i] + "_1",
					forShowModel = new GameObject("model"), forShowTexture = new Texture2D(1, 1) };
		});
		// One frame after loading, before the test reads the shop.
		Engine.Frame();
		return shop;
	}

	// The helmet shop: a helmet and a full face on their own materials, and the rider's two helmet models.
	static UIShop Clothes(out ChangeHelmet rider)
	{
		UIShop shop = null; ChangeHelmet r = null;
		Scene(() =>
		{
			shop = new GameObject("shop", typeof(RectTransform)).AddComponent<UIShop>();
			shop.itemPrefab = Card();
			// The cards are laid out under the shop's own object, which lets CardOf find card n by
			// child index.
			shop.sizeArea = shop.gameObject;
			shop.CountInLine = 3;
			shop.items = new[]
			{
				new itemCard { type = "helmet", filename = "helmet_1", article = "51", price = 300, material = new Material(), texture = new Texture2D(1, 1) },
				new itemCard { type = "fullhelmet", filename = "fullhelmet_1", article = "52", price = 500, material = new Material(), texture = new Texture2D(1, 1) },
			};
			r = Rider();
		});
		// An out parameter can't be used inside a lambda, so the rider is copied out after the
		// scene is built.
		rider = r;
		Engine.Frame();
		return shop;
	}

	static ChangeHelmet Rider()
	{
		var rider = new GameObject("rider").AddComponent<ChangeHelmet>();
		rider.helmet = new GameObject("helmet");
		rider.fullface = new GameObject("fullface");
		return rider;
	}

	static ItemButton CardOf(UIShop shop, int n) { return shop.sizeArea.transform.GetChild(n).GetComponent<ItemButton>(); }

	[Fact]
	public void Job04_BikeChoiceAndPurchase()
	{
		UIChangeBike ui = Garage();
		ui.NextBike();
		Assert.True(ui.closeRect.activeSelf);
		Assert.Equal("600", ui.priceText.text);

		// 1000 - 600 leaves the asserted 400.
		ui.BuyBike();
		Assert.Equal(400, Player.cash);
		Assert.True(ui.openRect.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("Bike"));

		ui.NextBike();
		Assert.True(ui.closeVideoRect.activeSelf);
		ui.ads.stateAd = true;      // the rewarded video has been watched to the end
		Engine.Frame();
		Assert.True(Player.checkBArticle("20"));
		Assert.False(ui.ads.stateAd);
		Assert.Equal(3, PlayerPrefs.GetInt("Bike"));

		ui.NextBike();
		Assert.True(ui.closeVIPRect.activeSelf);
		Assert.False(ui.btnNext.interactable);
		ui.gameObject.SetActive(false);     // leaving the garage on the VIP bike shows the saved one again
		Assert.Equal("bmx2", ui.nameText.text);
		Assert.Equal(3, PlayerPrefs.GetInt("Bike"));

		ChangeRenderBike render = null;
		// A fresh ride scene reads the saved bike: with Bike at 3 the test expects bikes[2] shown
		// and bikes[1] hidden.
		Scene(() =>
		{
			render = new GameObject("ride").AddComponent<ChangeRenderBike>();
			render.bikes = new[] { Panel("1"), Panel("2"), Panel("3"), Panel("4") };
		});
		Engine.Frame();
		Assert.True(render.bikes[2].activeSelf);
		Assert.False(render.bikes[1].activeSelf);
	}

	[Fact]
	public void Job05_ClothesShop()
	{
		UIShop shop = Clothes(out ChangeHelmet rider);
		// Card 1's cost text carries the full face price of 500.
		Assert.Equal("500", shop.sizeArea.transform.GetChild(1).Find("cost/value").GetComponent<Text>().text);

		CardOf(shop, 1).click("ITEM");      // tried on: shown but not bought
		Engine.Frame();
		Assert.Same(shop.items[1].texture, shop.items[1].material.mainTexture);
		Assert.True(rider.fullface.activeSelf);
		Assert.False(PlayerPrefs.HasKey("fullhelmet"));

		CardOf(shop, 1).click("BUY");
		// Buying card 1 at 500 takes 1000 down to 500.
		Assert.Equal(500, Player.cash);
		Assert.True(Player.checkBArticle("52"));
		Assert.False(shop.items[1].@lock.activeSelf);
		// The stored filename is encrypted, so the test decrypts it before comparing.
		Assert.Equal("fullhelmet_1", Crypt.Decrypt(PlayerPrefs.GetString("fullhelmet")));

		loadClothes clothes = null;
		// The ride scene expects the bought full face texture, named after its filename, on the
		// full face material while the helmet material stays empty.
		Scene(() =>
		{
			clothes = new GameObject("ride").AddComponent<loadClothes>();
			clothes.helemet_mat = new Material(); clothes.fullface_mat = new Material();
			clothes.tshirt_mat = new Material(); clothes.shoes_mat = new Material();
			rider = Rider();
		});
		Engine.Frame();
		Assert.Equal("fullhelmet_1", clothes.fullface_mat.mainTexture.name);
		Assert.Null(clothes.helemet_mat.mainTexture);
		Assert.True(rider.fullface.activeSelf);
		Assert.False(rider.helmet.activeSelf);

		// The cards taken as static ones: buying card 0 unlocks card 0.
		shop = Clothes(out rider);
		shop.SetStaticItems();
		CardOf(shop, 0).click("BUY");
		// Once bought, the card's "cost" part is hidden.
		Assert.False(CardOf(shop, 0).transform.Find("cost").gameObject.activeSelf);
	}

	[Fact]
	public void Garage_RefusesShortCashAndOpensAllBikesOnlyAfterTheStore()
	{
		// 100 is short of the 600 for bike 1.
		Player.cash = 100;
		UIChangeBike ui = Garage();
		ui.NextBike();
		ui.BuyBike();
		// Neither buy call changes cash or articles; the test only sees the "NoMoney" key and the
		// saved bike left at 2.
		ui.BuyAllBikes();
		Engine.Frame();
		Assert.Equal(100, Player.cash);
		Assert.False(Player.checkBArticle("30"));
		Assert.True(PlayerPrefs.HasKey("NoMoney"));
		Assert.Equal(2, PlayerPrefs.GetInt("Bike"));

		PlayerPrefs.SetInt("AllBikes", 1);  // the store has taken the payment
		Engine.Frame();
		// The flag is consumed on the next frame, the VIP article "70" is granted, and cash is
		// untouched.
		Assert.False(PlayerPrefs.HasKey("AllBikes"));
		Assert.True(Player.checkBArticle("70"));
		Assert.Equal(1, PlayerPrefs.GetInt("Bike"));
		Assert.Equal(100, Player.cash);
	}

	[Fact]
	public void BikeShop_CashPriceVipPendingAndSwipeBackToSavedBike()
	{
		Player.cash = 500;
		UIItemManager shop = ItemManager(true);
		Assert.True(shop.items[0].forShowModel.activeSelf);

		// 500 is short of 700, so nothing is bought and the closed image is shown.
		shop.itemClick("BUY_2");
		Assert.False(Player.checkBArticle("30"));
		Assert.True(shop.closedImage.activeSelf);
		Assert.Equal(2, PlayerPrefs.GetInt("Bike"));
		Player.cash = 1000;
		// With 1000 the same click buys item 2, leaving 300 and unlocking its card.
		shop.itemClick("BUY_2");
		Assert.Equal(300, Player.cash);
		Assert.False(shop.items[2].@lock.activeSelf);
		Assert.False(shop.closedImage.activeSelf);
		Assert.Equal(4, PlayerPrefs.GetInt("Bike"));

		shop.itemClick("BUY_6");            // the VIP bike is paid in the store, not with cash
		Engine.Frame();
		Assert.Equal(300, Player.cash);
		Assert.False(Player.checkBArticle("70"));
		Assert.True(shop.msgVBIKE.activeSelf);
		Assert.True(shop.closedImage.activeSelf);
		// The store's encrypted "yes" under "BMX24" is what the next frame turns into the "70"
		// article; the pending "BuyingBMX24" key is then gone.
		PlayerPrefs.SetString("BMX24", Crypt.Encrypt("yes"));
		Engine.Frame();
		Assert.True(Player.checkBArticle("70"));
		Assert.False(shop.items[6].@lock.activeSelf);
		Assert.False(shop.msgVBIKE.activeSelf);
		Assert.False(PlayerPrefs.HasKey("BuyingBMX24"));

		// Swiping back leaves the VIP preview, and the test expects item 2's model to show again.
		shop.swype.swype = Swype.SwipeMode.Back;
		Engine.Frame();
		Assert.False(shop.items[6].forShowModel.activeSelf);
		Assert.True(shop.items[2].forShowModel.activeSelf);
		Assert.False(shop.closedImage.activeSelf);
	}

	[Fact]
	public void ClothesShops_RefuseShortCashAndUndoTheHelmetPreview()
	{
		// 100 is short of the full face's 500, so the buy is refused while the preview stays on.
		Player.cash = 100;
		UIShop shop = Clothes(out ChangeHelmet rider);
		CardOf(shop, 1).click("ITEM");
		CardOf(shop, 1).click("BUY");
		Engine.Frame();
		Assert.Equal(100, Player.cash);
		Assert.False(Player.checkBArticle("52"));
		Assert.False(PlayerPrefs.HasKey("fullhelmet"));
		Assert.True(rider.fullface.activeSelf);
		// A single began-phase touch held for two frames, then cleared so later frames see no
		// touch; the test expects the preview undone, with "TypeHelmet" still "helmet".
		Input.touches = new[] { new Touch { phase = TouchPhase.Began } };
		Engine.Frames(2);
		Input.touches = new Touch[0];
		Assert.Equal("helmet", PlayerPrefs.GetString("TypeHelmet"));
		Assert.True(rider.helmet.activeSelf);

		UIItemManager items = ItemManager(false);
		// Made after the item manager's scene loaded, so this rider lives in that scene.
		rider = Rider();
		Player.cash = 1000;
		items.itemClick("BUY_0");           // bought and worn at once
		// The helmet at 700 leaves 300 from 1000.
		Assert.Equal(300, Player.cash);
		Assert.Equal("helmet_1", Crypt.Decrypt(PlayerPrefs.GetString("helmet")));
		// Previewing the unbought full face puts its texture on the shared material and shows the
		// closed image.
		items.itemClick("ITEM_1");
		Engine.Frame();
		Assert.Same(items.items[1].forShowTexture, items.material.mainTexture);
		Assert.True(items.closedImage.activeSelf);
		Assert.True(rider.fullface.activeSelf);
		// Closing the shop with the preview unbought brings the helmet back and writes no
		// "fullhelmet" key.
		items.closeShop();
		Engine.Frame();
		Assert.Equal("helmet", PlayerPrefs.GetString("TypeHelmet"));
		Assert.True(rider.helmet.activeSelf);
		Assert.False(PlayerPrefs.HasKey("fullhelmet"));
	}
}
