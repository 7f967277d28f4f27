// The scenes "Home", "Main" and "Battle_goldSrvive_test", built in code as their scene files
// would be: the game's real components on GameObjects, their fields set, blank UI leaves.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using static Wiring;

/// <summary>
/// Each scene builder makes its objects with Add and Obj, sets by hand the fields that Fill cannot
/// produce or should not guess, and ends with Fill over every root object. Fill then gives any null
/// or empty field the scene's first game component of its type, or a blank child leaf. Start must
/// run first, since it registers the builders that LoadScene later calls by name.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The canvas from the latest Common call. Home and Tower hang their windows under it, so they
	/// must call Common before using it.
	/// </summary>
	static GameObject canvas;
	/// <summary>
	/// Kept from Common so Home can give the yes/no window its treasure box and power-up effect
	/// afterwards.
	/// </summary>
	static YesNoButtonControoler yn;

	// Registers the scenes and prefabs, keeps PlayerPrefs in `prefsFile` (null: memory only), loads "Home".
	public static void Start(string prefsFile)
	{
		EngineHost.Reset();
		EngineHost.PrefsFile = prefsFile;
		// Only registered here, not built: each builder runs when LoadScene asks for its name.
		// "Main" and the gold-survive test share Tower and differ only by its flag.
		EngineHost.RegisterScene("Home", Home);
		EngineHost.RegisterScene("Main", () => Tower(false));
		EngineHost.RegisterScene("Battle_goldSrvive_test", () => Tower(true));
		// The ending (GameControoler.GoEnding): its scripts are not in the files, a blank scene.
		EngineHost.RegisterScene("Event", () => { });
		// Prefabs are registered before "Home" loads, so their Resources.Load paths exist by the
		// time any scene's scripts ask for them.
		Prefabs.Register();
		EngineHost.LoadScene("Home");
	}

	// What both scenes hold: the hub tagged "Setting" and the controllers every screen reaches.
	static SettingManerger Common()
	{
		GlobalParam.audioFlg = true;
		SettingManerger s = Add<SettingManerger>("Setting");
		// SoulScript finds this hub by this tag through FindGameObjectWithTag("Setting").
		s.gameObject.tag = "Setting";
		// Set by hand because Fill's leaves are components, Sprites or plain values, never
		// strings, so a string array would stay empty.
		s.reartyText = new[] { "N", "R", "SR", "SSR", "UR" };
		Camera camera = Add<Camera>("Main Camera");
		// The tag lets Tower find this camera again, since Common returns only the hub.
		camera.gameObject.tag = "MainCamera";
		camera.gameObject.AddComponent<ScreenShot>();
		camera.gameObject.AddComponent<CameraRect>().camera = camera;
		Add<AudioSource>("SE").gameObject.AddComponent<SEControoler>();
		// Every UI window hangs under this root, which Roots hands to Fill with all its children.
		canvas = Obj("Canvas");
		Add<SoundController>("SoundController");
		TyutorealControoler t = Add<TyutorealControoler>("Tyutoreal", canvas);
		t.textWindow = Obj("textWindow", t.gameObject, false);
		t.TextLabel = Add<Text>("TextLabel", t.textWindow);
		t.titletText = Add<Text>("titletText", t.textWindow);
		yn = Add<YesNoButtonControoler>("YesNoWindow", canvas);
		// The window starts hidden. Its two fade objects are siblings under the canvas, not its
		// children, and only the first of them starts hidden.
		yn.gameObject.SetActive(false);
		yn.backFeedObj = new[] { Add<DOTweenAnimation>("backFeed0", canvas), Add<DOTweenAnimation>("backFeed1", canvas) };
		yn.backFeedObj[0].gameObject.SetActive(false);
		ArarrtControoler a = Add<ArarrtControoler>("Ararrt", canvas);
		a.arrartWindow = Add<DOTweenAnimation>("arrartWindow", a.gameObject).gameObject;
		Add<Text>("text", a.arrartWindow);
		a.arrartWindow.SetActive(false);
		ADController ad = Add<ADController>("AD", canvas);
		ad.gameObject.AddComponent<UnityAdsButton>();
		ad.gameObject.AddComponent<GoogleMobileAdBanner>();
		BattleViwe bv = Add<BattleViwe>("BattleViwe", canvas);
		// Five rich-text color tags, set here for the same reason as reartyText: Fill makes no
		// strings.
		bv.colorString = new[] { "<color=#ffffff>", "<color=#88ff88>", "<color=#88ccff>", "<color=#ff88ff>", "<color=#ffdd00>" };
		bv.gametext = new[] { Add<Text>("gametext0", canvas).gameObject, Add<Text>("gametext1", canvas).gameObject };
		bv.gametext[0].AddComponent<BetterOutline>();
		bv.GetMaterialInfoPlate = Add<DOTweenAnimation>("GetMaterialInfoPlate", canvas);
		bv.GetMaterialInfoText = Add<Text>("GetMaterialInfoText", bv.GetMaterialInfoPlate.gameObject);
		bv.GetMaterialInfoPlate.gameObject.SetActive(false);
		bv.shawtWindow = Add<TweenScale>("shawtWindow", canvas).gameObject;
		bv.shawtWindow.AddComponent<Image>();
		bv.shawtWindow.SetActive(false);
		// recoverHPText and levelUpText are prefabs rather than scene objects: each is a Text with
		// a Rigidbody2D, built and filled on its own by Prefabs.Leaf.
		bv.recoverHPText = Prefabs.Leaf<Text>("recoverHPText", typeof(Rigidbody2D));
		bv.KOcountObj = Add<TweenPosition>("KOcountObj", canvas).gameObject;
		bv.conboCountObj = Add<TweenPosition>("conboCountObj", canvas).gameObject;
		bv.KOCount = Add<Text>("KOCount", bv.KOcountObj);
		bv.ComboCount = Add<Text>("ComboCount", bv.conboCountObj);
		bv.KOcountObj.SetActive(false);
		bv.conboCountObj.SetActive(false);
		bv.levelUpText = Prefabs.Leaf<Text>("levelUpText", typeof(Rigidbody2D));
		s.blackFeed = Add<DOTweenAnimation>("blackFeed", canvas).gameObject;
		s.blackFeed.SetActive(false);
		s.backSeet = Obj("backSeet", canvas, false);
		DungeonControoler d = Add<DungeonControoler>("DungeonWindow", canvas);
		d.m_scroller = Add<EnhancedUI.EnhancedScroller.EnhancedScroller>("scroller", d.gameObject);
		d.m_cellPrefab = Prefabs.Cell<DungeonPlate>("DungeonPlate");
		// Set after the prefab was built and filled, so this two-entry array replaces whatever
		// Fill gave it. Fill gives an empty Color array ten white entries.
		d.m_cellPrefab.color = new[] { Color.white, Color.white };
		d.gameObject.SetActive(false);
		MaterialWindow mw = Add<MaterialWindow>("MaterialWindow", canvas);
		mw.m_cellPrefab = Prefabs.Cell<MaterialPlate>("MaterialPlate");
		mw.gameObject.SetActive(false);
		return s;
	}

	/// <summary>
	/// The town scene: the common parts, then the home controller and every town window. Most
	/// windows get their children while active and are hidden afterwards. Fill reaches hidden
	/// objects too, because it collects with GetComponentsInChildren(true).
	/// </summary>
	static void Home()
	{
		SettingManerger s = Common();
		HomeControoler h = Add<HomeControoler>("HomeControoler", canvas);
		h.meinMenuButton = Obj("meinMenuButton", canvas);
		h.rankerWindow = Obj("rankerWindow", canvas, false);
		h.rankerPlate = Add<RankerPlate>("RankerPlate", h.rankerWindow);
		h.areaMoveEff = Obj("areaMoveEff", canvas, false);
		h.bage = new[] { Obj("bage0", canvas) };
		h.bageText = new[] { Add<Text>("bageText0", h.bage[0]) };
		// The treasure box is a prefab holding DestroyObj, a body and a collider, not an object in
		// the scene.
		yn.torejyarObj = Prefabs.Make("TreasureBox", typeof(DestroyObj), typeof(Rigidbody2D), typeof(BoxCollider2D));
		Add<BoxCollider2D>("Ground", canvas).gameObject.tag = "Ground";
		yn.demonPowerUpEff = Obj("demonPowerUpEff", canvas, false);
		Add<GoldCounter>("GoldCounter", canvas);
		// The second counter is the same component and differs only by demonPointFlg.
		Add<GoldCounter>("BloodCounter", canvas).demonPointFlg = true;
		WeaponLevelUpWindow w = Add<WeaponLevelUpWindow>("WeaponLevelUpWindow", canvas);
		w.gameObject.SetActive(false);
		w.levelUpNumObj = Prefabs.Leaf<Text>("levelUpNum", typeof(Rigidbody2D));
		SkillWindow sw = Add<SkillWindow>("SkillWindow", canvas);
		// The scroller controller sits on the window's own object. Its scroller is a child, and
		// its cells are built from a MaterialPlate cell prefab.
		sw.scrollerController = sw.gameObject.AddComponent<SkillScrollerController>();
		sw.scrollerController.m_scroller = Add<EnhancedUI.EnhancedScroller.EnhancedScroller>("scroller", sw.gameObject);
		sw.scrollerController.m_cellPrefab = Prefabs.Cell<MaterialPlate>("MaterialPlate");
		sw.equipSkillPlate = Add<MaterialPlate>("equipSkillPlate", sw.gameObject);
		sw.equipSkillPlate.skillFlg = true;
		sw.equipSkillPlate.gameObject.SetActive(false);
		sw.gameObject.SetActive(false);
		UnitAbrityWindow uw = Add<UnitAbrityWindow>("UnitAbrityWindow", canvas);
		uw.m_scroller = Add<EnhancedUI.EnhancedScroller.EnhancedScroller>("scroller", uw.gameObject);
		// ButtonCell passes each plate its button object: UnitAbrityPlate takes the GameObject
		// itself, and UnitChoicePlate takes its Button component.
		uw.m_cellPrefab = ButtonCell<UnitAbrityPlate>("UnitAbrityPlate", (p, b) => p.button = b);
		// Unlike the other scrollers here, this one also gets a ScrollRect, whose content is a
		// fresh child RectTransform.
		uw.m_scroller.gameObject.AddComponent<ScrollRect>().content = Obj("content", uw.m_scroller.gameObject).AddComponent<RectTransform>();
		uw.gameObject.SetActive(false);
		UnitListWindow ul = Add<UnitListWindow>("UnitListWindow", canvas);
		ul.m_scroller = Add<EnhancedUI.EnhancedScroller.EnhancedScroller>("scroller", ul.gameObject);
		ul.m_cellPrefab = ButtonCell<UnitChoicePlate>("UnitChoicePlate", (p, b) => p.button = b.GetComponent<Button>());
		ul.gameObject.SetActive(false);
		Add<KyoukaWindow>("KyoukaWindow", canvas).gameObject.SetActive(false);
		EpuipeYesNoWindow ey = Add<EpuipeYesNoWindow>("EpuipeYesNoWindow", canvas);
		// Two text groups: five title and value pairs under the first, and two skill texts under
		// the second.
		ey.textObj = new[] { Obj("textObj0", ey.gameObject), Obj("textObj1", ey.gameObject) };
		ey.paramTitileText = Texts("paramTitileText", ey.textObj[0], 5);
		ey.paramText = Texts("paramText", ey.textObj[0], 5);
		ey.skillObjText = Texts("skillObjText", ey.textObj[1], 2);
		ey.gameObject.SetActive(false);
		GameObject altar = Add<DemonsBonusWindow>("DemonsBonusWindow", canvas).gameObject;
		// Nine bonus plates with ids 0 to 8. Each has a button holding an Image and a label child.
		for (int i = 0; i < 9; i++)
		{
			DemonsBonusPlate p = Add<DemonsBonusPlate>("DemonsBonusPlate" + i, altar);
			p.id = i;
			p.button = Add<Button>("button", p.gameObject);
			p.button.gameObject.AddComponent<Image>();
			Add<Text>("label", p.button.gameObject);
		}
		altar.SetActive(false);
		// One special-item plate per price, with itemID equal to the index: item 0 sells for 100
		// and item 4 for 150.
		int[] prices = { 100, 300, 1000, 50, 150 };
		for (int i = 0; i < prices.Length; i++)
		{
			SpecialItemPlate p = Add<SpecialItemPlate>("SpecialItemPlate" + i, canvas);
			p.itemID = i;
			p.salePoint = prices[i];
		}
		Add<HelpControoler>("HelpControoler", canvas);
		Add<HelpButton>("HelpButton", canvas).helpID = 4;
		bugScpiot bug = Add<bugScpiot>("bugScpiot", canvas);
		bug.debugWindow = Obj("debugWindow", bug.gameObject, false);
		// Fill runs once, after everything exists, so a game-type field can find its component
		// anywhere in the scene, hidden windows included.
		Fill(Roots());
	}

	// "Main" (a floor of the tower), or with the gold-survive prototype's parts.
	static void Tower(bool goldSurvive)
	{
		SettingManerger s = Common();
		// The camera is found by tag because Common does not return it. CameraControoler and
		// FloorBuilder.mainCamera both use this one camera.
		GameObject cam = GameObject.FindGameObjectWithTag("MainCamera");
		cam.AddComponent<CameraControoler>();
		s.damageCanvas = Obj("damageCanvas");
		s.Pool = Prefabs.Pool();
		s.healEff = Prefabs.Make("healEff");
		s.paryEff = Prefabs.Make("paryEff");
		s.skillRetyageEff = Prefabs.Make("skillRetyageEff");
		s.soulUpEff = Prefabs.Make("soulUpEff");
		s.dropMaterial = Prefabs.Make("DropMaterial", typeof(DropMaterial), typeof(Rigidbody2D), typeof(BoxCollider2D));
		// A trigger, so DropMaterial gets OnTriggerEnter2D when the player touches it.
		s.dropMaterial.GetComponent<BoxCollider2D>().isTrigger = true;
		// GameControoler wakes first: FloorBuilder.Awake reads the stage's bossFlg that it sets.
		GameControoler gc = Add<GameControoler>("GameControoler");
		FloorBuilder fb = Add<FloorBuilder>("FloorBuilder");
		fb.mainCamera = cam.transform;
		// The value 6 is reused below: ObjDestroyer's nextFloorGenerateMargin and FloorMove's
		// moveX copy it, so changing it here changes all three.
		fb.floorMargin = 6f;
		fb.skyBoxColor = Enumerable.Repeat(Color.white, 10).ToArray();
		Add<EnemyDataBuilder>("EnemyDataBuilder");
		Add<ActionControoler>("ActionControoler", canvas);
		Add<SkillControoler>("SkillControoler", canvas);
		GameOverWindow gw = Add<GameOverWindow>("GameOverWindow", canvas);
		gw.gameObject.SetActive(false);
		// The retry window is a child of the canvas, not of the game-over window, and starts
		// hidden.
		gw.retryWindow = Obj("retryWindow", canvas, false);
		gw.retryButton = Obj("retryButton", gw.retryWindow);
		gw.adMoviewButton = Obj("adMoviewButton", gw.retryWindow);
		gw.resultButtonText = new[] { Add<Text>("soulText", gw.retryButton), Add<Text>("retryNumText", gw.retryButton) };
		StageClearWindow sc = Add<StageClearWindow>("StageClearWindow", canvas);
		// Three reward plates. StageClearPlate.ShowPlate shows plate i only while i is below
		// rewordNum, and each plate's stageClearWindow is set by Fill to the scene's only
		// StageClearWindow.
		for (int i = 0; i < 3; i++)
		{
			Add<StageClearPlate>("StageClearPlate" + i, sc.gameObject);
		}
		sc.gameObject.SetActive(false);
		gc.gameOverWindow = gw.gameObject;
		gc.AdButtonObj = gw.adMoviewButton;
		gc.gameClearObj = Obj("gameClearObj", canvas, false);
		gc.rezarectEff = Obj("rezarectEff", canvas, false);
		if (goldSurvive)
		{
			// The chasing wall behind the player (tag "wall" moves FloorMove floors), its own body and trigger.
			BlockBleaker bb = Add<BlockBleaker>("BlockBleaker");
			bb.gameObject.tag = "wall";
			// Starts 3 units left of the origin, behind the pieces placed at x 3 to 5.
			bb.transform.position = new Vector3(-3f, 0f, 0f);
			bb.body2d = bb.gameObject.AddComponent<Rigidbody2D>();
			bb.gameObject.AddComponent<BoxCollider2D>().isTrigger = true;
			Add<ObjDestroyer>("ObjDestroyer").nextFloorGenerateMargin = fb.floorMargin;
			// A moving floor, a fall, a one-way box on the way.
			FloorMove fm = Add<FloorMove>("FloorMove");
			fm.moveX = fb.floorMargin;
			fm.gameObject.AddComponent<BoxCollider2D>().isTrigger = true;
			Add<FoolDownBlock>("FoolDownBlock").gameObject.AddComponent<BoxCollider2D>().isTrigger = true;
			// An enemy standing on a floor piece, as the prototype's floors hold them.
			GameObject piece = Add<ObjGrupe>("GroundPiece").gameObject;
			// Not a ranker and id -1, so Prefabs.Enemy leaves bossFlg false. With flyer false it
			// sits at local height 0.5 and gets a ground checker.
			Prefabs.Enemy(piece, false, -1, false);
			// The piece moves after the enemy is parented to it, so the enemy ends up at world (5,
			// 0.5, 0).
			piece.transform.position = new Vector3(5f, 0f, 0f);
			JunpBox jb = Add<JunpBox>("JunpBox");
			jb.transform.position = new Vector3(3f, -0.5f, 0f);
			jb.collider = jb.gameObject.AddComponent<BoxCollider2D>();
			// A shot flying at the player, to try it.
			EnemyShot es = Add<EnemyShot>("EnemyShot");
			es.gameObject.tag = "EnemyShot";
			es.transform.position = new Vector3(4f, 0.2f, 0f);
			// The shot moves at speed 1 and deals 10.
			es.moveSpeed = 1f;
			es.atk = 10;
			es.gameObject.AddComponent<Rigidbody2D>();
			es.gameObject.AddComponent<SpriteRenderer>();
			es.gameObject.AddComponent<BoxCollider2D>().isTrigger = true;
		}
		Fill(Roots());
		if (goldSurvive)
		{
			// Added after the wiring, which would give it a target: it flies without one.
			HormingShot hs = Add<HormingShot>("HormingShot");
			// Set by hand, because nothing fills fields after this point.
			hs.setting = s;
			hs.gameObject.AddComponent<Rigidbody2D>();
			hs.gameObject.AddComponent<BoxCollider2D>().isTrigger = true;
		}
	}

	// Texts name0.. under the object that shows or hides them.
	static Text[] Texts(string name, GameObject parent, int count)
	{
		// Texts("paramText", parent, 5) gives paramText0 to paramText4, in that order.
		return Enumerable.Range(0, count).Select(i => Add<Text>(name + i, parent)).ToArray();
	}

	// A cell whose button holds a Button, two Images and a label, as the plates read it.
	static T ButtonCell<T>(string name, System.Action<T, GameObject> set) where T : Component
	{
		// Builds a prefab, not a scene object, and fills it by itself. set runs before Fill, so
		// the plate's button field is already set and Fill only fills what is still empty.
		return EngineHost.Prefab(name, g =>
		{
			g.AddComponent<RectTransform>();
			GameObject b = Add<Button>("button", g).gameObject;
			b.AddComponent<Image>();
			Add<Image>("frame", b);
			Add<Text>("label", b);
			set(g.AddComponent<T>(), b);
			Fill(g);
		}).GetComponent<T>();
	}

	static GameObject[] Roots()
	{
		// Parentless objects of the current scene. Fill walks each one's children, so together
		// they cover the whole scene.
		return EngineHost.SceneObjects.Where(g => g.transform.parent == null).ToArray();
	}
}
