/*
 * Builds the menu's screens from bare objects, or loads the real menu and level scenes, and checks
 * what each screen does to gold, cash, owned articles and kept prefs. Helpers such as PaintShop,
 * Bike, Fortune, LocationList and NewLocation set up the child order and inactive states each
 * script reads, then run a frame so the scripts start. Swipe and Until drive input and waiting.
 * Some tests call Engine.Reset part-way through to show that a purchase or a win carries into the
 * next launch through the kept prefs.
 */
using System;
using System.IO;
using System.Linq;
using AssemblyCSharp;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

// The menu's jobs: bike paint, fortune wheel, ads and rewards, level choice, menu screens.
public class MenuTests : GameTest
{
	static GameObject Node(string name, Transform parent = null, bool active = true)
	{
		var go = new GameObject(name, typeof(RectTransform));
		// The active flag is set before parenting, so an inactive node's scripts stay asleep until
		// a test has filled in their fields and switches the node on. SetParent with false keeps
		// local rather than world coordinates.
		go.SetActive(active);
		if (parent != null) go.transform.SetParent(parent, false);
		return go;
	}
	static RectTransform Rect(GameObject go) { return (RectTransform)go.transform; }
	static void Until(Func<bool> done, int max = 3000)
	{
		// Frames run until the condition holds or max frames pass, and the final assertion turns a
		// timeout into a failed test rather than a silent pass.
		for (int i = 0; i < max && !done(); i++) Engine.Frame();
		Assert.True(done());
	}
	// A finger put down and lifted dx pixels to the side.
	static void Swipe(float dx, float dy = 0)
	{
		// The touch begins and ends on separate frames, so a script reading phases sees one Began
		// and one Ended. Clearing touches afterwards keeps the finger from lingering into later
		// frames.
		Input.touches = new[] { new Touch { position = new Vector2(600, 300), phase = TouchPhase.Began } };
		Engine.Frame();
		Input.touches = new[] { new Touch { position = new Vector2(600 + dx, 300 + dy), phase = TouchPhase.Ended } };
		Engine.Frame();
		Input.touches = new Touch[0];
	}
	static UnityAds Ads() { return new GameObject("Ads").AddComponent<UnityAds>(); }
	static Text Label(string text = "", Transform parent = null)
	{
		Text t = Node("text", parent).AddComponent<Text>();
		t.text = text;
		return t;
	}

	// The paint shop of two paints (5 and 50 gold) over the bike's parts.
	static UICustomPaint PaintShop(PartNavigation nav)
	{
		// The template button sits under an inactive root so its ItemButton does not start as a
		// live item. Its children are title, bg, lock/buy/price and a hidden active marker.
		Transform prefabs = Node("Prefabs", null, false).transform;
		GameObject button = Node("Item", prefabs);
		button.AddComponent<ItemButton>();
		Node("title", button.transform).AddComponent<Text>();
		Node("bg", button.transform).AddComponent<Image>();
		Node("price", Node("buy", Node("lock", button.transform).transform).transform).AddComponent<Text>();
		Node("active", button.transform, false);
		// The shop starts inactive under Scroll/Row and is switched on only after its template,
		// row size, bike and paints are set.
		GameObject shop = Node("Paints", Node("Row", Node("Scroll").transform).transform, false);
		UICustomPaint paint = shop.AddComponent<UICustomPaint>();
		paint.itemPrefab = button;
		paint.visibleItemInRaw = 1;
		paint.part = nav;
		// Item 0 costs 50 gold and item 1 costs 5. With 12 gold only item 1 is affordable, leaving
		// the 7 that Job06 checks; with 4 gold neither can be bought.
		paint.items = new[] {
			new paint { price = "50", article = "p0", filename = "gold", texture = new Texture2D(1, 1) },
			new paint { price = "5", article = "p1", filename = "flame", texture = new Texture2D(1, 1) } };
		shop.SetActive(true);
		Engine.Frame();
		return paint;
	}
	// The menu's two bikes of two parts (frame, fork), bike 2 ridden.
	static PartNavigation Bike()
	{
		// Bike 2 is ridden, so its paint lands on bikes[1]. Each part has its own Material, so
		// painting one part can be checked not to touch the other.
		PlayerPrefs.SetInt("Bike", 2);
		PartNavigation nav = new GameObject("PartNavigation").AddComponent<PartNavigation>();
		nav.bikes = new PaintBike[2];
		for (int i = 0; i < 2; i++) nav.bikes[i] = new PaintBike { parts = new[] { new PaintPart { material = new Material() }, new PaintPart { material = new Material() } } };
		Engine.Frame();
		return nav;
	}

	[Fact]
	public void Job06_BikePaint()
	{
		Player.gold = 12; Player.bArticle.Clear();
		PartNavigation nav = Bike();
		UICustomPaint shop = PaintShop(nav);
		FocusPart focus = new GameObject("Focus").AddComponent<FocusPart>();
		focus.bike = new[] { new partsBike { parts = new[] { new GameObject("frame"), new GameObject("fork") } } };
		// Part 1 is the fork, so the purchase should paint bikes[1].parts[1] and leave parts[0]
		// bare.
		focus.ChoosePart(1);
		// The assertions on items[1] treat this second child as the button for the 5-gold paint.
		shop.transform.GetChild(1).GetComponent<ItemButton>().clickPaint("BUY");
		Assert.Equal(7, Player.gold);
		Assert.True(Player.checkBArticle("p1"));
		Assert.False(shop.items[1].@lock.activeSelf);
		Assert.Same(shop.items[1].texture, nav.bikes[1].parts[1].material.mainTexture);
		Assert.Null(nav.bikes[1].parts[0].material.mainTexture);
		Engine.Frame();

		// The next launch: the menu's ridden bike gets its paint back.
		Engine.Reset();
		// The rebuilt bike has fresh materials and no shop exists. The texture named after item
		// 1's filename can therefore only come from the kept profile, and part 0 must still be
		// bare.
		PartNavigation again = Bike();
		Assert.Equal("flame", again.bikes[1].parts[1].material.mainTexture.name);
		Assert.Null(again.bikes[1].parts[0].material.mainTexture);
	}

	// A wheel of eight cash prizes 150 wide, the selector over the third slot, as UIFortuneInit
	// makes it from its prefab.
	static UIFortune Fortune(UnityAds ads)
	{
		// The wheel is built under an inactive root like a prefab, and UIFortuneInit.Init makes
		// the working copy whose UIFortune is returned.
		Transform prefabs = Node("Prefabs", null, false).transform;
		GameObject wheel = Node("Fortune", prefabs);
		UIFortune f = wheel.AddComponent<UIFortune>();
		f.content = Node("Strip", wheel.transform);
		f.listObject = new GameObject[8];
		for (int i = 0; i < 8; i++)
		{
			GameObject item = f.listObject[i] = Node("Prize" + i, f.content.transform);
			// Slots sit at x = 0, 150, ..., 1050 and slot i pays 100 * (i + 1). The selector at x
			// = 300 is therefore over slot 2, worth 300.
			Rect(item).anchoredPosition = new Vector2(i * 150, 0);
			Rect(item).sizeDelta = new Vector2(150, 150);
			item.AddComponent<FortunePrizesClass>().addCash = 100 * (i + 1);
			// Each slot has four children with the fourth hidden. SpinAndLand expects that fourth
			// child to be shown on the winning slot.
			for (int c = 0; c < 4; c++) Node("c" + c, item.transform, c != 3);
		}
		f.prefabPrize = f.listObject[0];
		f.lastItem = 7;
		f.forceSpeed = 3000;
		Rect(Node("select", wheel.transform)).anchoredPosition = new Vector2(300, 0);
		f.FirstButtonGroup = Node("First", wheel.transform, false);
		for (int c = 0; c < 3; c++) Node("b" + c, f.FirstButtonGroup.transform, c == 1);
		f.SecondButtonFroup = Node("Second", wheel.transform, false);
		f.ThirdButtonFroup = Node("Third", wheel.transform, false);
		f.ads = ads;
		UIFortuneInit init = Node("FortuneInit").AddComponent<UIFortuneInit>();
		init.prefab = wheel;
		init.animOut = Node("AnimOut", null, false);
		init.Init();
		Engine.Frame();
		return init.curGO.GetComponent<UIFortune>();
	}
	// Spins at full speed, stops after the given frames and waits for the landing; the prize
	// paid must be the one that came to rest under the selector.
	static void SpinAndLand(UIFortune f, int framesBeforeStop)
	{
		// Cash is read before the spin so the payout can be checked as an exact difference.
		int cash = Player.cash;
		Until(() => f.SecondButtonFroup.activeSelf);
		Engine.Frames(framesBeforeStop);
		f.StopFortune();
		Until(() => f.ThirdButtonFroup.activeSelf);
		// The winner is the slot moved out of the strip to sit directly under the wheel, and its
		// index names the prize: index 4 must have paid 500.
		int won = Array.FindIndex(f.listObject, o => o.transform.parent == f.transform);
		Assert.Equal(cash + 100 * (won + 1), Player.cash);
		Assert.True(f.listObject[won].transform.GetChild(3).gameObject.activeSelf);
		// An x within 2 of 300 shows the paid slot really came to rest under the selector.
		Assert.InRange(Rect(f.listObject[won]).anchoredPosition.x, 298f, 302f);
		// Unchanged cash after ten more frames shows the prize is paid once.
		Engine.Frames(10);
		Assert.Equal(cash + 100 * (won + 1), Player.cash);
	}

	[Fact]
	public void Job08_FortuneWheel()
	{
		// Starting from 1 gold and no cash, BuySpin takes the gold, and after the landing the
		// firstFreeSpin key is kept.
		Player.gold = 1; Player.cash = 0;
		UIFortune f = Fortune(Ads());
		Assert.True(f.FirstButtonGroup.transform.GetChild(2).gameObject.activeSelf);
		f.BuySpin();
		Assert.Equal(0, Player.gold);
		SpinAndLand(f, 0);
		Assert.True(PlayerPrefs.HasKey("firstFreeSpin"));

		// The clothes slot offers the first helmet not owned, in place of its cash, and the win is kept.
		Player.addBArticle("h1");
		// h1 is already owned, so the slot must offer h2, taking h2's image into its Image and the
		// shop name into the child named title.
		UIShop shop = Node("Helmets", null, false).AddComponent<UIShop>();
		shop.ShopName = "Helmets";
		shop.items = new[] { new itemCard { article = "h1" }, new itemCard { article = "h2", image = new Sprite() } };
		GameObject slot = Node("Clothes");
		Image image = Node("Image", slot.transform).AddComponent<Image>();
		Text title = Label("", slot.transform);
		title.name = "title";
		FortunePrizesClass prize = slot.AddComponent<FortunePrizesClass>();
		// The slot's 300 cash is replaced by the helmet: cash is unchanged after getPrize, and h2
		// is owned after Reset.
		prize.addCash = 300;
		slot.AddComponent<FortuneLoadClothes>().shop = shop;
		Engine.Frame();
		Assert.Equal("Helmets", title.text);
		Assert.Same(shop.items[1].image, image.sprite);
		int cash = Player.cash;
		prize.getPrize();
		Assert.Equal(cash, Player.cash);
		Engine.Frame();
		Engine.Reset();
		Player.bArticle.Clear();
		Player.check();
		Assert.True(Player.checkBArticle("h2"));
	}

	[Fact]
	public void FortunePaysTheSlotItStopsOnWhereverItIsStopped()
	{
		Player.cash = 0;
		UnityAds ads = Ads();
		UIFortune f = Fortune(ads);
		// Each round starts the wheel with a rewarded ad and stops it 0 to 3 frames later, so
		// different slots come to rest, and each landing must pay the slot under the selector.
		for (int wait = 0; wait < 4; wait++)
		{
			ads.ShowRewardedAd();
			Engine.Frame();
			Assert.True(f.moveFortune);
			SpinAndLand(f, wait);
			// The working wheel is a child of the FortuneInit node, so its parent reaches the
			// UIFortuneInit. After Replay, that component's curGO is the wheel for the next round.
			UIFortuneInit init = (UIFortuneInit)f.transform.parent.GetComponent(typeof(UIFortuneInit));
			f.Replay();
			Engine.Frame();
			f = init.curGO.GetComponent<UIFortune>();
		}
	}

	[Fact]
	public void Job10_AdsAndRewards()
	{
		// Gold, cash and deltaGoldAds are zeroed so the rewards below are counted from a known
		// start.
		Player.gold = 0; Player.cash = 0; Player.deltaGoldAds = 0;
		UnityAds ads = Ads();
		FreedGold free = new GameObject("FreeGold").AddComponent<FreedGold>();
		free.ads = ads;
		Engine.Frame();
		// Video 0 pays 1 gold and video 1 pays 500 cash. Five frames let each reward land, and
		// stateAd is false once both are done.
		free.OpenVideo(0);
		Engine.Frames(5);
		Assert.Equal(1, Player.gold);
		free.OpenVideo(1);
		Engine.Frames(5);
		Assert.Equal(500, Player.cash);
		Assert.Equal(1, Player.gold);
		Assert.False(ads.stateAd);

		// The bonus screen pays its ads in turn: cash, gold, double gold, the next prize lit.
		UnityAds bonusAds = Ads();
		// The bonus starts inactive so its ads, prizes and three fade images are set before it
		// starts.
		AdsBonusController bonus = Node("Bonus", null, false).AddComponent<AdsBonusController>();
		bonus.ads = bonusAds; bonus.CashPrize = 100; bonus.GoldPrize = 2;
		bonus.fade = new[] { 0, 1, 2 }.Select(i => Node("fade" + i).AddComponent<Image>()).ToArray();
		bonus.gameObject.SetActive(true);
		// The three ads pay in turn: 100 cash (500 to 600), 2 gold (1 to 3) and double gold, 4 (3
		// to 7). The first fade then reads alpha 1 and the others 0.3, lighting the cash prize
		// again.
		for (int i = 0; i < 3; i++) { bonusAds.ShowRewardedAd(); Engine.Frame(); }
		Assert.Equal(600, Player.cash);
		Assert.Equal(7, Player.gold);
		Assert.Equal(new[] { 1f, 0.3f, 0.3f }, bonus.fade.Select(i => i.color.a));

		// The bonus button plays its ad (the cycle starts again with cash) once, and stays gone.
		UIAddGold add = Node("AddGold").AddComponent<UIAddGold>();
		add.ad = bonusAds;
		// This ad restarts the cycle with cash, taking 600 to 700. The second UIAddGold is
		// destroyed at once, and Unity's == null is true for destroyed components.
		add.Show();
		Engine.Frame();
		Assert.Equal(700, Player.cash);
		UIAddGold again = Node("AddGold").AddComponent<UIAddGold>();
		Engine.Frame();
		Assert.True(add == null && again == null);

		// An interstitial after 300 s in a player's third game, and the plain ad of AdsManager.
		int shown = Advertisement.showCount;
		// A third game and Time.time 301, past 300 s, meet the interstitial's condition, so the
		// regular ad plus the manager's plain ad add two shows.
		Stats.gamePlayed = 3;
		Time.time = 301;
		Node("Regular").AddComponent<ShowRegularAds>().ads = ads;
		Engine.Frame();
		AdsManager manager = Node("Manager").AddComponent<AdsManager>();
		manager.ShowAds();
		Assert.Equal(shown + 2, Advertisement.showCount);
		// Where ads can't run, it returns without an ad.
		Advertisement.isSupported = false;
		// The finally restores isSupported, a static shared by later tests, even if ShowAds
		// throws.
		try { manager.ShowAds(); }
		finally { Advertisement.isSupported = true; }
		Assert.Equal(shown + 2, Advertisement.showCount);

		// The second-chance offer counts down, then gives way to the crash window; gold below 2 greys its button.
		Player.gold = 1;
		UISecondChanseTrain offer = Node("Offer", null, false).AddComponent<UISecondChanseTrain>();
		offer.txt = Label("10"); offer.animTxt = Label(); offer.animObj = Node("anim", null, false);
		offer.crashedWindow = Node("Crashed", null, false);
		offer.btnGold = Node("gold").AddComponent<Button>(); offer.btnAds = Node("ad").AddComponent<Button>();
		// With a 0.1 interval, six frames are expected to run the countdown out and open the crash
		// window. Gold 1 is below 2, so only the ad button stays usable.
		offer.interval = 0.1f;
		offer.gameObject.SetActive(true);
		Engine.Frames(6);
		Assert.True(offer.crashedWindow.activeSelf);
		Assert.False(offer.btnGold.interactable);
		Assert.True(offer.btnAds.interactable);
	}

	[Fact]
	public void Job11_LevelChoice()
	{
		// A 300-pixel swipe to the left moves the choice to index 1, clears swype back to 0, and
		// slides the content into -800..-600.
		Swype swype = new GameObject("Swype").AddComponent<Swype>();
		SliderMenu slider = new GameObject("Slider").AddComponent<SliderMenu>();
		slider.content = Rect(Node("Levels"));
		UIChangeLevel level = new GameObject("LevelChoice").AddComponent<UIChangeLevel>();
		level.swype = swype;
		level.sl = slider;
		Swipe(-300);
		Engine.Frames(30);
		Assert.Equal(1, level.curObject);
		Assert.Equal(0, swype.swype);
		Assert.InRange(slider.content.anchoredPosition.x, -800f, -600f);

		// Rating 150 reaches Level_02's 100, so the first check shows the window with the location
		// name in child 5 and its art under child 2. A second check shows nothing.
		Player.raiting = 150;
		UILocationManager locations = LocationList(100);
		GameObject window = NewLocation(locations).window;
		Assert.True(window.activeSelf);
		Assert.Equal(Locations.getNameByNameScene("Level_02"), window.transform.GetChild(5).GetComponent<Text>().text);
		Assert.Same(locations.LocList[1].Image.sprite, window.transform.GetChild(2).GetChild(0).GetComponent<Image>().sprite);
		Assert.False(NewLocation(locations).window.activeSelf);

		// A level locked below its rating shows the rating asked; opened at it, it stays open.
		UIClosedLevel closed = Node("Level3", null, false).AddComponent<UIClosedLevel>();
		// The level asks 500 while rating is 150, so close shows "500", the info text has *
		// replaced by it, and Open is refused.
		closed.slides = level; closed.curLevel = 3; closed.levelForOpen = 500;
		closed.close = Node("Closed", null, false); closed.opened = Node("Opened", null, false);
		Label("", closed.close.transform); Label("", closed.opened.transform);
		closed.info = Node("Info", null, false);
		Label("", closed.info.transform); Label("Rating * needed", closed.info.transform);
		closed.gameObject.SetActive(true);
		Engine.Frame();
		Assert.Equal("500", closed.close.transform.GetChild(0).GetComponent<Text>().text);
		Assert.Equal("Rating 500 needed", closed.info.transform.GetChild(1).GetComponent<Text>().text);
		closed.Open();
		Assert.False(closed.open);
		// At 500 the opened state shows. After Open the level stays open even when rating drops to
		// 0, with both close and opened hidden.
		Player.raiting = 500;
		Engine.Frame();
		Assert.True(closed.opened.activeSelf);
		closed.Open();
		Player.raiting = 0;
		Engine.Frame();
		Assert.True(closed.open);
		Assert.False(closed.close.activeSelf || closed.opened.activeSelf);

		// The location's best result.
		PlayerPrefs.SetInt("BestResults_Level_02", 1234);
		// The location name in textNameLocation leads to the BestResults_Level_02 key, which is
		// shown as "Best 1234".
		UIBestResults best = Node("Best", null, false).AddComponent<UIBestResults>();
		best.textBest = Label();
		best.textNameLocation = Label(Locations.getNameByNameScene("Level_02"));
		best.gameObject.SetActive(true);
		Engine.Frame();
		Assert.Equal("Best 1234", best.textBest.text);

		// The menu's play buttons: a closed location or a broken bike starts nothing; an open one is
		// loaded through the loading screen and ridden to its finish screen; one not in the build
		// brings the menu back without the loading screen.
		Func<string, Button> play = scene => GameObject.Find("MenuCanvas/Locations/" + scene + "/Play").GetComponent<Button>();
		// Play buttons are found by path in the real menu scene,
		// MenuCanvas/Locations/<scene>/Play.
		PlayerPrefs.SetInt("Bike", 2);
		Engine.LoadScene("Level_00");
		// Level_08 is closed, and 95 damage breaks the bike before Level_07 is tried. Neither
		// click leaves the menu, and the not-ready dialog is found.
		play("Level_08").onClick.Invoke();
		Player.changeBikeStatus(95);
		play("Level_07").onClick.Invoke();
		Engine.Frames(3);
		Assert.Equal("Level_00", Application.loadedLevelName);
		Assert.NotNull(GameObject.Find("MenuCanvas/BikeDontReadyDialog"));
		Player.changeBikeStatus(-95);
		// Each open level passes through the loading screen, which must show its location name.
		// Then comes the tap-to-start button, and the ride runs until endLevelRect shows the
		// finish screen.
		foreach (string scene in new[] { "Level_07", "Level_11" })
		{
			Engine.LoadScene("Level_00");
			play(scene).onClick.Invoke();
			Until(() => Application.loadedLevelName == scene);
			Assert.Equal(Locations.getNameByNameScene(scene), GameObject.Find("SplashCanvas/ToLevel/NameLocation").GetComponent<Text>().text);
			Until(() => GameObject.Find("Canvas/IntroTap") != null);
			GameObject.Find("Canvas/IntroTap").GetComponent<Button>().onClick.Invoke();
			ControllerStates cont = GameObject.FindWithTag("GUI").GetComponent<ControllerStates>();
			Until(() => cont.endLevelRect.activeSelf);
		}
		Engine.LoadScene("Level_00");
		// Level_01 is not in the build: within 100 frames the menu must be back with no splash
		// object.
		play("Level_01").onClick.Invoke();
		Until(() => Application.loadedLevelName == "Level_00" && UnityEngine.Object.FindObjectOfType<splash>() == null, 100);
	}

	// Level_01 is open from the start, Level_02 from the given rating.
	static UILocationManager LocationList(int rating)
	{
		// Level_01 needs rating 0 and Level_02 the given rating. Only Level_02's image gets a
		// sprite, which the new-location window must show.
		UILocationManager manager = Node("Locations").AddComponent<UILocationManager>();
		manager.content = Rect(Node("LocationList"));
		manager.LocList = new[] {
			new Location { nameLevel = "Level_01", minRaiting = 0, Image = Node("Art1").AddComponent<Image>() },
			new Location { nameLevel = "Level_02", minRaiting = rating, Image = Node("Art2").AddComponent<Image>() } };
		manager.LocList[1].Image.sprite = new Sprite();
		return manager;
	}
	// The menu's "new location" window, checked at the menu's start.
	static UICheckNewLocation NewLocation(UILocationManager locations)
	{
		UICheckNewLocation check = new GameObject("CheckNewLocation").AddComponent<UICheckNewLocation>();
		check.window = Node("Window", null, false);
		// The window gets six children: child 2 holds the art Image and child 5 the name Text, the
		// places UICheckNewLocation fills.
		for (int i = 0; i < 6; i++) Node("w" + i, check.window.transform);
		Node("art", check.window.transform.GetChild(2)).AddComponent<Image>();
		check.window.transform.GetChild(5).gameObject.AddComponent<Text>();
		check.openObj = Node("Chooser", null, false);
		check.script = locations;
		// One frame runs the check's start, which decides whether the window opens.
		Engine.Frame();
		return check;
	}

	[Fact]
	public void LocationsOpenAtTheirRatingAndAreAnnouncedOnce()
	{
		// Rating 99 is one short of 100, so no window opens, and the chooser shows loc1's lock
		// child while hiding loc0's.
		Player.raiting = 99;
		UILocationManager locations = LocationList(100);
		Assert.False(NewLocation(locations).window.activeSelf);
		GameObject chooser = Node("Chooser", null, false);
		UILocationChoose choose = chooser.AddComponent<UILocationChoose>();
		choose.loc = locations;
		choose.contentScroll = Rect(Node("Rooms", chooser.transform));
		for (int i = 0; i < 5; i++) Node("room" + i, choose.contentScroll.transform);
		choose.rootLocation = Node("Root", chooser.transform).transform;
		for (int i = 0; i < 2; i++) Node("lock", Node("loc" + i, choose.rootLocation).transform);
		chooser.SetActive(true);
		Assert.False(choose.rootLocation.GetChild(0).GetChild(0).gameObject.activeSelf);
		Assert.True(choose.rootLocation.GetChild(1).GetChild(0).gameObject.activeSelf);

		// At 100 the window opens. The chooser refreshes its locks when re-enabled, so loc1's lock
		// is hidden after the off-on toggle.
		Player.raiting = 100;
		UICheckNewLocation check = NewLocation(locations);
		Assert.True(check.window.activeSelf);
		chooser.SetActive(false);
		chooser.SetActive(true);
		Assert.False(choose.rootLocation.GetChild(1).GetChild(0).gameObject.activeSelf);
		// Level_02 was already announced, so at 400 the window stays shut.
		Player.raiting = 400;
		Assert.False(NewLocation(locations).window.activeSelf);

		// Watching it opens the chooser scrolled to it.
		check.WatchLocation();
		// WatchLocation, on the check made at rating 100, opens openObj and scrolls the location
		// list content to y 400.
		Assert.True(check.openObj.activeSelf);
		Assert.Equal(400f, locations.content.anchoredPosition.y);
	}

	[Fact]
	public void Job15_MenuScreensAndAnimation()
	{
		// isConnect is static, so it is set false here for the disconnect notice and put back to
		// false at the end.
		Server.isConnect = false;
		Swype swype = new GameObject("Swype").AddComponent<Swype>();
		UISlides slides = Node("Slides").AddComponent<UISlides>();
		// The slides start at x 800. miniIkon has four entries with the fourth left null, and only
		// three icons get an Image.
		Rect(slides.gameObject).anchoredPosition = new Vector2(800, 0);
		slides.swype = swype;
		slides.contest = new Slides[0];
		slides.closeGOB = Node("GOB", null, false);
		slides.miniIkon = new GameObject[4];
		for (int i = 0; i < 3; i++) (slides.miniIkon[i] = Node("mini" + i)).AddComponent<Image>();
		AnimController anims = new GameObject("Anim").AddComponent<AnimController>();
		anims.anim = new AnimManager[8];
		// All eight animation groups are empty except group 6, which moves the header to (0, 100)
		// at speed 100.
		for (int i = 0; i < 8; i++) (anims.anim[i] = new GameObject("group" + i).AddComponent<AnimManager>()).anim = new AnimUI[0];
		AnimUI header = new GameObject("HeaderAnim").AddComponent<AnimUI>();
		header.objectAnimation = Rect(Node("Header"));
		header.endPosition = new Vector2(0, 100);
		header.speed = 100;
		anims.anim[6].anim = new[] { header };
		slides.animCont = anims;
		Engine.Frame();
		Assert.True(slides.closeGOB.activeSelf);

		// The swipe opens slide 1: its mini icon is lit and icon 0 unlit, the slides settle within
		// 10 of x 0, and group 6 has moved the header to its end.
		Swipe(-300);
		Engine.Frames(80);
		Assert.Equal(1, slides.curObject);
		Assert.True(slides.miniIkon[1].GetComponent<Image>().enabled);
		Assert.False(slides.miniIkon[0].GetComponent<Image>().enabled);
		Assert.InRange(Rect(slides.gameObject).anchoredPosition.x, 0f, 10f);
		Assert.Equal(new Vector2(0, 100), header.objectAnimation.anchoredPosition);

		// The camera flies to the bike, then a finger drag turns it around the bike.
		Transform bike = new GameObject("BikeModel").transform;
		GameObject cam = new GameObject("Camera");
		// The camera starts at (0, 1, -10). UICameraFocus is expected to fly it to the bike's
		// offset and then enable the orbit.
		cam.transform.position = new Vector3(0, 1, -10);
		CameraOrbit orbit = cam.AddComponent<CameraOrbit>();
		orbit.target = bike;
		orbit.enabled = false;
		UICameraFocus focus = new GameObject("Focus").AddComponent<UICameraFocus>();
		focus.cam = cam;
		focus.orbitCam = orbit;
		focus.targets = new[] { new target { point = bike, Offset = new Vector3(0, -1, 4) } };
		focus.switchPos(0);
		Until(() => orbit.enabled);
		// A 300-pixel horizontal drag turns the camera a quarter turn about the bike, leaving x
		// about ±4 and z about 0.
		Input.touches = new[] { new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(300, 0) } };
		Engine.Frame();
		Input.touches = new Touch[0];
		Assert.Equal(4f, Mathf.Abs(cam.transform.position.x), 1);
		Assert.Equal(0f, cam.transform.position.z, 1);

		// A mini icon opens its slide with a click sound.
		PlayerPrefs.SetInt("Music", 1);
		// Music 1 lets the click sound play. Icon number 2 opens slide 2 and lights its icon, and
		// the source records exactly one play.
		AudioMenu click = Node("AudioController").AddComponent<AudioMenu>();
		click.source = click.gameObject.AddComponent<AudioSource>();
		click.track = new AudioClip();
		UIClickMiniSlider mini = Node("Mini").AddComponent<UIClickMiniSlider>();
		mini.numObject = 2;
		Engine.Frame();
		mini.Click();
		Assert.Equal(2, slides.curObject);
		Assert.True(slides.miniIkon[2].GetComponent<Image>().enabled);
		Assert.Single(click.source.played);

		// A counter rises from 0 to its text within a second; a timer closes its objects; prices add up.
		Text counter = Label("500");
		// The counter starts at 0 and climbs toward its own text, 500, with the + prefix: +10
		// after two frames and +500 within sixty more. By then the 0.5 s timer has hidden Hint.
		counter.gameObject.AddComponent<CounterNum>().addString = "+";
		CloseTimer timer = Node("Timer").AddComponent<CloseTimer>();
		timer.time = 0.5f;
		timer.objectForClose = new[] { Node("Hint") };
		Engine.Frames(2);
		Assert.Equal("+10", counter.text);
		Engine.Frames(60);
		Assert.Equal("+500", counter.text);
		Assert.False(timer.objectForClose[0].activeSelf);
		SumPrice sum = Node("Sum", null, false).AddComponent<SumPrice>();
		// Comma decimals are summed, 4.99 + 2.49 = 7.48, and the currency keeps its place. With a
		// space the result is written with a point; with € attached the comma is kept.
		sum.firstPrice = Label("4,99 EUR"); sum.secondPrice = Label("2,49 EUR"); sum.resultPrice = Label();
		sum.gameObject.SetActive(true);
		Assert.Equal("7.48 EUR", sum.resultPrice.text);
		sum.firstPrice.text = "EUR 4,99"; sum.secondPrice.text = "EUR 2,49";
		sum.SumPrices();
		Assert.Equal("EUR 7.48", sum.resultPrice.text);
		sum.firstPrice.text = "4,99€"; sum.secondPrice.text = "2,49€";
		sum.SumPrices();
		Assert.Equal("7,48€", sum.resultPrice.text);

		// The price goes once the bike is bought; the disconnect notice goes once connected.
		UIDeletePrice price = Node("Price").AddComponent<UIDeletePrice>();
		// Without BMX24 the price stays, and with isConnect true the disconnect notice is
		// destroyed on its first frame. Once BMX24 is bought, the price goes too.
		Server.isConnect = true;
		UIDisconnect notice = Node("Disconnect").AddComponent<UIDisconnect>();
		Engine.Frame();
		Assert.True(price != null && notice == null);
		PlayerPrefs.SetString("BMX24", Crypt.Encrypt("yes"));
		Engine.Frame();
		Assert.True(price == null);
		Server.isConnect = false;
	}

	// No interstitial once NoAds is bought, the video button greyed offline; a location marker fades
	// past 70 degrees of camera turn and hides past 90.
	[Fact]
	public void AdsHeldBackAndMarkersHiddenBehindTheCamera()
	{
		// Games played and time would show an interstitial, but NoAds is bought, so the show count
		// must not grow.
		int shown = Advertisement.showCount;
		Stats.gamePlayed = 3;
		Time.time = 301;
		PlayerPrefs.SetString("NoAds", Crypt.Encrypt("yes"));
		Node("Regular").AddComponent<ShowRegularAds>().ads = Ads();
		Engine.Frame();
		// With no network the video button is greyed. The finally restores reachability, a static,
		// for later tests.
		Application.internetReachability = NetworkReachability.NotReachable;
		try
		{
			Button video = Node("Video").AddComponent<Button>();
			Node("Net").AddComponent<UIDisableWithOutNet>().btn = video;
			Engine.Frame();
			Assert.False(video.interactable);
		}
		finally
		{
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		}
		Assert.Equal(shown, Advertisement.showCount);

		Engine.LoadScene("Level_00");
		Camera cam = new GameObject("Camera").AddComponent<Camera>();
		Transform bike = new GameObject("Bike").transform;
		// The bike is 10 ahead of an unturned camera, so the marker sits at the screen centre.
		bike.position = new Vector3(0, 0, 10);
		Image marker = Node("Marker").AddComponent<Image>();
		WorldTo2d markers = Node("Markers", null, false).AddComponent<WorldTo2d>();
		markers.cam = cam; markers.target = new[] { bike }; markers.uiRect = new[] { Rect(marker.gameObject) };
		markers.gameObject.SetActive(true);
		Engine.Frame();
		Assert.Equal(new Vector2(Screen.width / 2f, Screen.height / 2f), Rect(marker.gameObject).anchoredPosition);
		// At 80 degrees the bike is 10 of the 20 degrees between 70 and 90, so the alpha is 0.5.
		// At 120, past 90, the marker is hidden with alpha 0.
		cam.transform.rotation = Quaternion.Euler(0, 80, 0);
		Engine.Frame();
		Assert.Equal(0.5f, marker.color.a, 3);
		cam.transform.rotation = Quaternion.Euler(0, 120, 0);
		Engine.Frame();
		Assert.False(marker.gameObject.activeSelf);
		Assert.Equal(0f, marker.color.a);
	}

	[Fact]
	public void RefusalsWhenGoldIsShortOrTheAdFails()
	{
		// Four gold is one short of the 5-gold paint. The BUY_1 click leaves gold, the lock and
		// the bike as they were and stores no Paint_1_0 key.
		Player.gold = 4; Player.bArticle.Clear();
		PartNavigation nav = Bike();
		UICustomPaint shop = PaintShop(nav);
		shop.itemClick("BUY_1");
		Assert.Equal(4, Player.gold);
		Assert.True(shop.items[1].@lock.activeSelf);
		Assert.Null(nav.bikes[1].parts[0].material.mainTexture);
		Assert.False(PlayerPrefs.HasKey("Paint_1_0"));

		Player.gold = 0;
		UnityAds ads = Ads();
		UIFortune f = Fortune(ads);
		// With no gold, BuySpin must not start the wheel.
		f.BuySpin();
		Engine.Frames(5);
		Assert.False(f.moveFortune);

		Player.cash = 0;
		FreedGold free = new GameObject("FreeGold").AddComponent<FreedGold>();
		free.ads = ads;
		// The free video shares the wheel's ads object. With ads unsupported it pays nothing and
		// does not start the wheel either.
		Advertisement.isSupported = false;
		try
		{
			free.OpenVideo(1);
			Engine.Frames(5);
		}
		finally { Advertisement.isSupported = true; }
		Assert.Equal(0, Player.cash);
		Assert.False(f.moveFortune);
	}
}
