// Builds in code the objects of the "Home", "Opening", "Game" and "Result" scenes with their
// scripts, labels and prefabs, as the scenes would. Art and sound are blank placeholders.
using UnityEngine;

public static class Scenes {

	/// <summary>
	/// Program installs this as Engine.sceneLoader; the four names are distinct, so at most one
	/// builder runs, and any other name builds nothing.
	/// </summary>
	public static void Load(string level) {
		if (level == "Home") Home();
		if (level == "Opening") Opening();
		if (level == "Game") Game();
		if (level == "Result") Result();
	}

	/// <summary>
	/// Every builder keeps one order: make the root inactive, hang children and scripts under it,
	/// fill the scripts' fields, and activate the root last, so in Unity's model no script's Awake,
	/// OnEnable or Start runs before its fields are wired.
	/// </summary>
	public static OpeningControoler Opening() {
		GameObject root = Obj("Opening", null, false);
		UILabel label = Label("OpeningText", root);
		label.gameObject.AddComponent<TypewriterEffect>();
		OpeningControoler opening = root.AddComponent<OpeningControoler>();
		opening.label = label;
		root.SetActive(true);
		return opening;
	}

	public static MainControoler Home() {
		GameObject bgm = Obj("BGM", null, false);
		bgm.AddComponent<AudioSource>().isPlaying = true;
		// The lookup runs before this object takes the BGMObj tag, so notDestroyFlg is true only
		// when no other object tagged BGMObj is found.
		bgm.AddComponent<AudioDontDestroy>().notDestroyFlg = GameObject.FindWithTag("BGMObj") == null;
		bgm.tag = "BGMObj";
		bgm.SetActive(true);
		GameObject root = Obj("Home", null, false);
		Obj("Main Camera", root).tag = "MainCamera";
		// MainControoler and ShopControoler share this one object, which carries the
		// MainControoler tag for lookups by tag.
		GameObject mainObj = Obj("MainControoler", root);
		mainObj.tag = "MainControoler";
		MainControoler main = mainObj.AddComponent<MainControoler>();
		ShopControoler shop = mainObj.AddComponent<ShopControoler>();

		// One SoundController serves the whole scene: the same instance goes to MainControoler,
		// CassleControoler, QuiteCheckWindowControoler, SkillListWindowControoler, TyutorealWindow
		// and HelpWindow.
		SoundController sound = Sound(root);
		main.soundControoler = sound;

		main.playerObj = Obj("Player", root);
		main.playerObj.AddComponent<TweenPosition>().to = new Vector3(0, -1, 0);
		main.WarpObj = Obj("WarpObj", root, false);
		main.bestScoreLavel = Label("BestScore", root);
		main.advaiceLabel = Label("Advice", root);
		main.dansionChangeButton = Obj("DansionChangeButton", root);
		main.tyutorealHand = Obj("TyutorealHand", root, false);
		// An empty array rather than none, so code that loops over it does nothing; tab, tabText,
		// menuButton and menuButtonLabel get the same below.
		main.tyutorealHand2 = new GameObject[0];
		main.stockCheker = Obj("StockCkecker", root).AddComponent<StockCkecker>();
		main.stockCheker.bage = Obj("Bage", main.stockCheker.gameObject, false);

		// Each window is built inactive, so it and every label under it stay off until a script
		// activates it; Unity's FindObjectsOfType skips inactive objects, so Program.Print lists a
		// window's labels only after it opens.
		SocialWindow social = Obj("SocialWindow", root, false).AddComponent<SocialWindow>();
		social.text = Label("SocialText", social.gameObject);
		main.socialWindow = social.gameObject;

		ArratWindow arrart = Obj("ArratWindow", root, false).AddComponent<ArratWindow>();
		arrart.text = Label("ArratText", arrart.gameObject);
		main.arrartWindow = arrart.gameObject;
		YesNoWindowControoler yesNo = Obj("YesNoWindow", root, false).AddComponent<YesNoWindowControoler>();
		yesNo.text = Label("YesNoText", yesNo.gameObject);
		main.yesNoWindow = yesNo.gameObject;

		main.dansionControoler = Obj("DansionWindow", root, false).AddComponent<DansionSelectController>();
		main.dansionControoler.floorLabel = Label("FloorList", main.dansionControoler.gameObject);
		main.exDungeonList = Obj("ExDungeonList", root, false);
		main.itemCollectionControoler = Obj("CollectionWindow", root, false).AddComponent<ItemColectionWindowControoler>();
		main.itemCollectionControoler.listLabel = Label("CollectionList", main.itemCollectionControoler.gameObject);
		OptionWindowControoler option = Obj("OptionWindow", root, false).AddComponent<OptionWindowControoler>();
		option.slowModeLabel = Label("SlowMode", option.gameObject);
		option.autoSellLabel = Label("AutoSell", option.gameObject);
		option.moveSpeedLabel = Label("MoveSpeed", option.gameObject);
		main.optionWindow = option.gameObject;

		// The ranking window lives under Cassle and LeaderBoardController shares Cassle's object;
		// MainControoler's socialController takes this CassleControoler itself.
		CassleControoler cassle = Obj("Cassle", root).AddComponent<CassleControoler>();
		cassle.soundControoler = sound;
		cassle.rankingWindow = Obj("RankingWindow", cassle.gameObject, false);
		cassle.rankingMedalLabel = Label("RankingMedal", cassle.rankingWindow);
		cassle.leaderBoradControoler = cassle.gameObject.AddComponent<LeaderBoardController>();
		main.socialController = cassle;

		UnitDetealWindow unit = Obj("UnitDetealWindow", root, false).AddComponent<UnitDetealWindow>();
		unit.levelLabel = Label("Level", unit.gameObject);
		// Labels gives numbered children, Param0 to Param4, Item0 and Item1, Skill0 to Skill2, so
		// their paths need no #n.
		unit.paramLabel = Labels("Param", 5, unit.gameObject);
		unit.itemLabel = Labels("Item", 2, unit.gameObject);
		unit.skillLabel = Labels("Skill", 3, unit.gameObject);
		main.unitDetealWindow = unit.gameObject;
		main.unitDetealWindowControoler = unit;

		// QuiteCheckWindowControoler and UnitDetealWindow are linked both ways, each holding the
		// other.
		QuiteCheckWindowControoler quite = Obj("QuiteCheckWindow", root, false).AddComponent<QuiteCheckWindowControoler>();
		quite.text = Labels("Value", 10, quite.gameObject);
		quite.titleText = Label("QuiteTitle", quite.gameObject);
		quite.color = Colors(3);
		quite.unitDetealWindow = unit;
		quite.soundContorooler = sound;
		unit.quiteCheckWindow = quite;

		ItemWindowControoler items = Obj("ItemWindow", root, false).AddComponent<ItemWindowControoler>();
		// Program's "scroll ItemGrid <dy>" moves this grid up by dy.
		items.gridObj = Obj("ItemGrid", items.gameObject);
		items.startPlate = Obj("StartPlate", items.gridObj);
		// Position is in world coordinates; every parent here sits at the origin, so the plate is
		// also at y 1.5 within the grid.
		items.startPlate.transform.position = new Vector3(0, 1.5f, 0);
		items.haveItemNum = Label("HaveItemNum", items.gameObject);
		items.generatePlate = ItemPlatePrefab();
		items.unitDetealWindow = unit;
		// The one ItemWindowControoler is reached by object from MainControoler and
		// UnitDetealWindow and by script from ShopControoler.
		main.itemWindow = items.gameObject;
		unit.itemWindow = items.gameObject;
		shop.itemWindow = items;

		SkillListWindowControoler skills = Obj("SkillListWindow", root, false).AddComponent<SkillListWindowControoler>();
		skills.gridObj = Obj("SkillGrid", skills.gameObject);
		skills.gridObj2 = Obj("SkillShopGrid", skills.gameObject);
		// ItemGrid and SkillGrid each hold a child named StartPlate, so a bare "StartPlate" is
		// ambiguous for GameObject.Find, while a path such as "SkillGrid/StartPlate" picks this
		// one.
		skills.startPlate = Obj("StartPlate", skills.gridObj);
		skills.shopStartPlate = Obj("StartItemPlate", skills.gridObj2);
		skills.startPlate.transform.position = new Vector3(0, 1.5f, 0);
		skills.shopStartPlate.transform.position = new Vector3(0, 1.5f, 0);
		skills.noSkillLabel = Obj("NoSkill", skills.gameObject, false);
		skills.haveSkillNum = Label("HaveSkillNum", skills.gameObject);
		skills.sortText = Label("SortText", skills.gameObject);
		skills.shopSortText = Label("ShopSortText", skills.gameObject);
		skills.tab = new UIButton[0];
		skills.tabText = new UILabel[0];
		skills.color = Colors(4);
		skills.generatePlate = SkillPlatePrefab();
		skills.unitDetealWindow = unit.gameObject;
		skills.soundController = sound;
		skills.arrartWindow = arrart;
		unit.skillListWindow = skills.gameObject;
		shop.skillListWindow = skills;

		TyutorealWindow tyutoreal = Obj("TyutorealWindow", root, false).AddComponent<TyutorealWindow>();
		tyutoreal.text = Label("TyutorealText", tyutoreal.gameObject);
		tyutoreal.title = Label("TyutorealTitle", tyutoreal.gameObject);
		tyutoreal.mainControoler = main;
		tyutoreal.soundControoler = sound;
		tyutoreal.yesNoWindow = yesNo.gameObject;
		// One YesNoWindow serves as both yesNoWindow and jugeWindow here; the Game scene gives its
		// tutorial a separate JugeWindow.
		tyutoreal.jugeWindow = yesNo.gameObject;
		tyutoreal.menuButton = new UIButton[0];
		tyutoreal.menuButtonLabel = new UILabel[0];
		tyutoreal.buttonColor = Colors(2);
		main.tyutorealWindow = tyutoreal.gameObject;

		HelpWindow help = Obj("HelpWindow", root, false).AddComponent<HelpWindow>();
		// HelpWindow has nine title labels of its own, HelpTitle0 to HelpTitle8, but borrows the
		// tutorial window's text and title labels and its object as helpDetealWindow; the tutorial
		// links back through helpWindow.
		help.titleLabel = Labels("HelpTitle", 9, help.gameObject);
		help.text = tyutoreal.text;
		help.title = tyutoreal.title;
		help.helpDetealWindow = tyutoreal.gameObject;
		help.souncControoler = sound;
		tyutoreal.helpWindow = help;
		main.helpWindow = help.gameObject;

		root.SetActive(true);
		return main;
	}

	public static GameControoler Game() {
		GameObject root = Obj("Game", null, false);
		GameControoler game = Obj("GameControoler", root).AddComponent<GameControoler>();
		game.soundControoler = Sound(root);
		game.battleView = Obj("BattleView", root).AddComponent<BattleView>();
		game.battleView.torejyarGetEff = Engine.Prefab("GetEffect");
		// GameControoler.Update fetches the YesNoWindowControoler on this object to ask about the
		// next floor, so that script must stay here.
		YesNoWindowControoler judge = Obj("JugeWindow", root, false).AddComponent<YesNoWindowControoler>();
		judge.text = Label("JugeText", judge.gameObject);
		game.jugeWindow = judge.gameObject;
		TyutorealWindow tyutoreal = Obj("TyutorealWindow", root, false).AddComponent<TyutorealWindow>();
		tyutoreal.text = Label("TyutorealText", tyutoreal.gameObject);
		tyutoreal.title = Label("TyutorealTitle", tyutoreal.gameObject);
		tyutoreal.soundControoler = game.soundControoler;
		tyutoreal.jugeWindow = judge.gameObject;
		game.tyutorealWindow = tyutoreal.gameObject;

		GameObject player = Obj("Player", root);
		player.transform.position = new Vector3(0, -1.5f, 0);
		GameObject camera = Obj("Main Camera", root);
		camera.tag = "MainCamera";
		// CameraMove on the camera is handed the player object, which sits at y -1.5.
		camera.AddComponent<CameraMove>().player = player;
		ScorpController scorp = player.AddComponent<ScorpController>();
		// ScorpController sits on the player and targets that same object.
		scorp.target = player;
		scorp.childorennObj = Obj("Shadow", root);
		scorp.slowMode = Obj("SlowMode", root, false);
		player.AddComponent<CharacterController>();
		player.AddComponent<Rigidbody>();
		CharacterControoler character = player.AddComponent<CharacterControoler>();
		character.gameControoler = game;
		character.bulletGrupe = Engine.Prefab("BulletGrupe");
		// CharacterControoler.Update clones bulletGrupe for each shot, then fetches and fills the
		// clone's BulletGrupeControoler; without this component that fetch would come back empty
		// and the field writes would fail.
		BulletGrupeControoler grupe = character.bulletGrupe.AddComponent<BulletGrupeControoler>();
		GameObject shot = Obj("Shot", character.bulletGrupe);
		// The shot's layer 10 and BoxCollider are the pair the attacking skill prefabs below also
		// receive.
		shot.layer = 10;
		shot.AddComponent<BoxCollider>();
		shot.AddComponent<TweenRotation>();
		grupe.shotAttacks = new[] { shot.AddComponent<ShotAttacks>() };

		SkillControoler skills = Obj("SkillControoler", root).AddComponent<SkillControoler>();
		// The four per-slot arrays are sized 3 and filled in step, so index i of each refers to
		// SkillSlot<i>'s icon, cover and two labels, as "SkillSlot1/ChargeLevel".
		skills.skillObj = new GameObject[3];
		skills.skillIcon = new UISprite[3];
		skills.skillButtonSprite = new UISprite[3];
		skills.chageLevelLabel = new UILabel[3];
		skills.chageLevelTitleLabel = new UILabel[3];
		for (int i = 0; i < 3; i++) {
			GameObject slot = Obj("SkillSlot" + i, skills.gameObject);
			skills.skillIcon[i] = Obj("Icon", slot).AddComponent<UISprite>();
			skills.skillButtonSprite[i] = Obj("Cover", slot).AddComponent<UISprite>();
			skills.chageLevelLabel[i] = Label("ChargeLevel", slot);
			skills.chageLevelTitleLabel[i] = Label("ChargeTitle", slot);
		}
		// Chained assignment gives all three fields the same array object, so a write through one
		// is seen through the others.
		skills.buttonColor = skills.color = skills.textColor = Colors(2);
		skills.levelColor = Colors(4);
		skills.autoMagicButton = Obj("AutoButton", skills.gameObject).AddComponent<UIButton>();
		skills.autoMagicButton.gameObject.AddComponent<UISprite>();
		skills.autoButtonLavel = Label("AutoLabel", skills.autoMagicButton.gameObject);
		skills.player = character;
		skills.soundControoler = game.soundControoler;
		skills.gameControoler = game;
		// Eight prefabs, skill_0 to skill_7, each with moveSpeed 8 and maxDistance 12, stored in
		// Resources.assets under "SkillObj/skill_" plus its number, as "SkillObj/skill_5".
		for (int i = 0; i < 8; i++) {
			GameObject skill = Engine.Prefab("skill_" + i);
			ShotAttacks attack = skill.AddComponent<ShotAttacks>();
			attack.moveSpeed = 8;
			attack.maxDistance = 12;
			// Types 3 to 7 attack and break pots as the shots do; 1 and 2 strengthen, 0 heals.
			if (i >= 3) {
				skill.layer = 10;
				skill.AddComponent<BoxCollider>();
			}
			Resources.assets["SkillObj/skill_" + i] = skill;
		}

		// One Door prefab is shared by both floors.
		GameObject door = Engine.Prefab("Door");
		for (int i = 0; i < 2; i++) {
			FloorMover floor = Obj("Floor" + i, root).AddComponent<FloorMover>();
			// Floor0 sits at y 0 and Floor1 at y 6.
			floor.transform.position = new Vector3(0, 6 * i, 0);
			floor.MoveChangePosY = 12;
			floor.door = door;
			WallObjDell wall = Obj("Wall" + i, root).AddComponent<WallObjDell>();
			// Walls go at x = 4i - 2: -2 for Wall0 and 2 for Wall1.
			wall.transform.position = new Vector3(4 * i - 2, 0, 0);
			wall.camera = camera;
			Obj("Cloud" + i, root).AddComponent<cloudMove>();
		}
		WetherControoler wether = Obj("Wether", root).AddComponent<WetherControoler>();
		wether.wetherMaterials = new Material[5];
		// Five fresh materials fill wetherMaterials, so any index from 0 to 4 finds one.
		for (int i = 0; i < 5; i++) wether.wetherMaterials[i] = new Material();
		wether.wetherMaterial = Obj("Sky", wether.gameObject).AddComponent<MeshRenderer>();
		wether.wetherObjMove = Obj("WetherClouds", wether.gameObject).AddComponent<WetherObjMove>();
		wether.wetherObjMove.gameObject.AddComponent<MeshRenderer>().sharedMaterial = new Material();
		wether.rainObj = Obj("Rain", wether.gameObject, false);
		wether.rainSprite = Obj("RainSprite", wether.gameObject, false);
		wether.fineObj = Obj("Fine", wether.gameObject, false);

		GameObject[] chests = new GameObject[4];
		// Two of the four chest prefabs are rarity 0, one is 1 and one is 2; GetDoropItem reads 0
		// as brown, 1 blue, 2 gold.
		int[] rarity = { 0, 0, 1, 2 };
		for (int i = 0; i < 4; i++) {
			chests[i] = Engine.Prefab("TorejyarBox");
			chests[i].AddComponent<SpriteRenderer>();
			chests[i].AddComponent<TweenScale>();
			TorejyarBox box = chests[i].AddComponent<TorejyarBox>();
			box.dropRearity = rarity[i];
			box.gameControoler = game;
			box.torejyarSprite = new[] { new Sprite(), new Sprite(), new Sprite() };
		}
		for (int i = 0; i < 3; i++) {
			GameObject pot = Obj("Tubo" + i, root);
			// Pots stand at y 1, 5 and 9; all three hold the same chests array, so a change to it
			// through one pot is seen by every pot.
			pot.transform.position = new Vector3(0, 1 + 4 * i, 0);
			pot.AddComponent<BoxCollider>();
			pot.AddComponent<TuboControoler>().obj = chests;
		}
		root.SetActive(true);
		return game;
	}

	public static ResultControoler Result() {
		GameObject root = Obj("Result", null, false);
		ResultControoler result = Obj("ResultControoler", root).AddComponent<ResultControoler>();
		result.soundControoler = Sound(root);
		result.grid = Obj("Grid", root);
		result.grid.AddComponent<UIGrid>().enabled = false;
		result.goldLabel = Label("Gold", root);
		StockCkecker stock = Obj("StockCkecker", root).AddComponent<StockCkecker>();
		stock.bage = Obj("Bage", stock.gameObject, false);
		// DropItemMove.Start renames the UISprite on the getItemIcon template and fills its Price
		// label when an item was sold at once, so both must be on the template.
		result.torejyarBox = Engine.Prefab("TorejyarBox");
		result.torejyarBox.AddComponent<UISprite>();
		result.torejyarBox.AddComponent<TweenPosition>();
		TorejyarBoxSprite box = result.torejyarBox.AddComponent<TorejyarBoxSprite>();
		box.notDestroyFlg = true;
		box.stockChecker = stock;
		box.getItemIcon = Engine.Prefab("DropItem");
		box.getItemIcon.AddComponent<UISprite>();
		box.getItemIcon.AddComponent<DropItemMove>().priceLabel = Label("Price", box.getItemIcon);
		result.itemPlate = Card(ItemPlatePrefab(), "ItemCard", root);
		result.skillPlate = Card(SkillPlatePrefab(), "SkillCard", root);
		result.SPItemPlate = Obj("SPItemPlate", root, false);
		result.backFeed = Obj("BackFeed", root, false);
		root.SetActive(true);
		return result;
	}

	static GameObject Card(GameObject prefab, string name, GameObject parent) {
		// Instantiate copies the template; the copy is renamed so its path reads Result/ItemCard
		// rather than a name ending in (Clone), then hidden and hung under the scene root.
		GameObject card = (GameObject)Object.Instantiate(prefab);
		card.name = name;
		card.SetActive(false);
		card.transform.parent = parent.transform;
		return card;
	}

	public static SoundController Sound(GameObject parent) {
		GameObject soundObj = Obj("SoundController", parent);
		// Tagged SoundController for lookups by tag; every one of the 27 audioClip entries gets a
		// blank clip, so any index from 0 to 26 finds one.
		soundObj.tag = "SoundController";
		SoundController sound = soundObj.AddComponent<SoundController>();
		sound.audioSource = soundObj.AddComponent<AudioSource>();
		sound.audioClip = new AudioClip[27];
		for (int i = 0; i < sound.audioClip.Length; i++) sound.audioClip[i] = new AudioClip();
		return sound;
	}

	public static GameObject ItemPlatePrefab() {
		GameObject p = Engine.Prefab("ItemPlate");
		ItemPlate plate = p.AddComponent<ItemPlate>();
		plate.itemNameLabel = Label("Name", p);
		plate.newMark = Obj("New", p, false);
		plate.itemTextLabel = Labels("Stat", 5, p);
		plate.textObj = new GameObject[5];
		// textObj[i] is the object of the Stat<i> label, so hiding textObj[i] hides
		// itemTextLabel[i].
		for (int i = 0; i < 5; i++) plate.textObj[i] = plate.itemTextLabel[i].gameObject;
		plate.BigText = Label("Bonus", p).gameObject;
		plate.typeLabel = Label("Type", p);
		plate.itemIcon = Obj("Icon", p).AddComponent<UISprite>();
		plate.shaine = Obj("Shine", p).AddComponent<UISprite>();
		plate.FlameColor = Colors(6);
		// Pressing ".../Button" in Program climbs from Button to the plate object when only
		// ItemPlate has the method, and a disabled UIButton on the pressed object blocks the
		// press.
		plate.buttonObj = Obj("Button", p);
		plate.buttonObj.AddComponent<UIButton>();
		plate.buttonLabel = Label("ButtonLabel", plate.buttonObj);
		plate.raretyLabel = Label("Rarity", p);
		plate.rarertyColor = Colors(6);
		plate.stateColor = Colors(2);
		plate.noSaleColor = new Color(0.5f, 0.5f, 0.5f);
		plate.itemRockMark = Obj("Lock", p);
		plate.itemRockMark.AddComponent<UISprite>();
		plate.itemRockMark.AddComponent<UIButton>();
		return p;
	}

	public static GameObject SkillPlatePrefab() {
		GameObject p = Engine.Prefab("SkillPlate");
		SkillListPlate plate = p.AddComponent<SkillListPlate>();
		plate.itemNameLabel = Label("Name", p);
		plate.skillTextLabel = Label("Text", p);
		plate.costLabel = Label("Cost", p);
		plate.itemIcon = Obj("Icon", p).AddComponent<UISprite>();
		plate.shaine = Obj("Shine", p).AddComponent<UISprite>();
		plate.FlameColor = Colors(6);
		// Here buttonObj holds the UIButton itself, where ItemPlate's buttonObj holds the
		// GameObject.
		plate.buttonObj = Obj("Button", p).AddComponent<UIButton>();
		plate.buttonText = Label("ButtonLabel", plate.buttonObj.gameObject);
		plate.buttonColor = Colors(2);
		plate.raretyLabel = Label("Rarity", p);
		plate.noSaleColor = new Color(0.5f, 0.5f, 0.5f);
		plate.itemRockMark = Obj("Lock", p);
		plate.itemRockMark.AddComponent<UISprite>();
		plate.itemRockMark.AddComponent<UIButton>();
		return p;
	}

	/// <summary>
	/// A new GameObject starts at the origin; the parent is set before the active flag, and an
	/// inactive root leaves every child built under it inactive in the hierarchy until the root is
	/// switched on.
	/// </summary>
	public static GameObject Obj(string name, GameObject parent, bool active = true) {
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		g.SetActive(active);
		return g;
	}

	public static UILabel Label(string name, GameObject parent) {
		return Obj(name, parent).AddComponent<UILabel>();
	}

	static UILabel[] Labels(string name, int count, GameObject parent) {
		UILabel[] labels = new UILabel[count];
		// Names get their index appended, e.g. Labels("Value", 10, …) yields Value0 to Value9.
		for (int i = 0; i < count; i++) labels[i] = Label(name + i, parent);
		return labels;
	}

	// Distinct placeholder colours, so that each colour a script picks can be told apart.
	public static Color[] Colors(int count) {
		Color[] colors = new Color[count];
		// Only the red channel varies: Colors(3) gives reds 0.1, 0.2 and 0.3, and Colors(6) runs
		// up to 0.6, with green and blue at 0.
		for (int i = 0; i < count; i++) colors[i] = new Color(0.1f * (i + 1), 0, 0);
		return colors;
	}
}
