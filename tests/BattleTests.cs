using System.Linq;
using UnityEngine;
using Xunit;

public class BattleTests : GameTest {

	/// <summary>
	/// Loads game data and player stats with language 1, which the English texts asserted below
	/// rely on, then builds the Game scene.
	/// </summary>
	static GameControoler Battle() {
		GlobalParam.langage = 1;
		GetState.GameDataInstance();
		GetState.GetPlayerStatsu();
		return Scenes.Game();
	}

	/// <summary>
	/// With missionID equal to StartMissionID, the gold and chest count carried in are expected to
	/// be cleared. The tutorial window holds the battle at distance 50 until Pages turns through
	/// it. One second of play then lowers distance to about 49.35 and raises the camera by the same
	/// 0.65.
	/// </summary>
	[Fact]
	public void BattleStartsAfterItsTutorialScrollsAndEndsInTheJudgeWindow() {
		GlobalParam.missionID = GlobalParam.StartMissionID = 3;
		GlobalParam.getGold = 9;
		GlobalParam.getTorejyarBox1 = 2;
		GameControoler game = Battle();
		Transform camera = GameObject.Find("Main Camera").transform;
		Engine.Run(1);
		Assert.Equal(0, GlobalParam.getGold + GlobalParam.getTorejyarBox1);
		Assert.Equal("Tutorial 1", game.tyutorealWindow.GetComponent<TyutorealWindow>().title.text);
		Assert.Equal(50f, GlobalParam.distance);
		Pages(game.tyutorealWindow.GetComponent<TyutorealWindow>());
		Engine.Run(1);
		Assert.Equal(GlobalParam.STEP.GAME, GlobalParam.nowStep);
		Assert.Equal(49.35f, GlobalParam.distance, 1);
		Assert.Equal(0.65f, camera.position.y, 1);
		// A distance just above 1 is expected to be used up within 0.2 s, which ends the floor in
		// GAMECLEAR and opens the second tutorial.
		GlobalParam.distance = 1.05f;
		Engine.Run(0.2f);
		Assert.Equal(GlobalParam.STEP.GAMECLEAR, GlobalParam.nowStep);
		Assert.Equal("Tutorial 2", game.tyutorealWindow.GetComponent<TyutorealWindow>().title.text);

		// With the second tutorial flag saved and missionID 4, one step is expected to reach GAME
		// and keep the 9 gold carried in. Clearing then leaves the tutorial window shut and asks
		// about floor 6, where missionID 3 asks about floor 5 in the next test.
		Engine.Reset();
		PlayerPrefs.SetInt("TrainingTyutorealFlg2", 1);
		GlobalParam.missionID = 4;
		GlobalParam.getGold = 9;
		game = Battle();
		Engine.Step();
		Assert.Equal(GlobalParam.STEP.GAME, GlobalParam.nowStep);
		Assert.Equal(9, GlobalParam.getGold);
		GlobalParam.distance = 1.05f;
		Engine.Run(0.2f);
		Assert.False(game.tyutorealWindow.activeSelf);
		Assert.Equal("Go on to floor 6?", game.jugeWindow.GetComponent<YesNoWindowControoler>().text.text);
	}

	// Near the floor's end, a camera past the first floor tile places the stairs door above it.
	static void PlacesItsDoor() {
		GlobalParam.distance = 20;
		GameObject.Find("Main Camera").transform.Translate(0, 7, 0);
		Engine.Step();
		Assert.Equal(12f, GameObject.Find("Door(Clone)").transform.position.y);
	}

	/// <summary>
	/// With ClearDansion 3, the floor list offers floors 1 and 4. Buttons 2 and 6 leave the window
	/// open, while button 3 loads the Game scene with StartMissionID plus missionID equal to 6.
	/// </summary>
	[Fact]
	public void ARunStartsOnAListedFloorGoesOnAndEndsInTheResults() {
		PlayerPrefs.SetInt("ClearDansion", 3);
		PlayerPrefs.SetInt("TrainingTyutorealFlg1", 1);
		PlayerPrefs.SetInt("TrainingTyutorealFlg2", 1);
		MainControoler main = Hub();
		YesNoWindowControoler yesNo = main.yesNoWindow.GetComponent<YesNoWindowControoler>();
		main.OpenDansionChangeWindow();
		yesNo.YesButton();
		Assert.False(main.yesNoWindow.activeSelf);
		Assert.Equal("Floor 1\nFloor 4\n", main.dansionControoler.floorLabel.text);
		main.dansionControoler.FloorButton(2);
		main.dansionControoler.FloorButton(6);
		Engine.Step();
		Assert.True(main.dansionControoler.gameObject.activeSelf);
		main.dansionControoler.FloorButton(3);
		Engine.Step();
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.Equal(6, GlobalParam.StartMissionID + GlobalParam.missionID);
		Assert.False(GlobalParam.MainWindowOpenFlg);

		// Each cleared floor raises ClearDansion by one, from 3 to 4 and then to 5. Answering yes
		// moves on to missionID 4, keeping StartMissionID 3 and the gold; answering no loads the
		// Result scene.
		Engine.Step();
		PlacesItsDoor();
		GlobalParam.getGold = 9;
		GlobalParam.distance = 1.05f;
		Engine.Run(0.2f);
		Assert.Equal(4, PlayerPrefs.GetInt("ClearDansion"));
		YesNoWindowControoler judge = GameObject.Find("JugeWindow").GetComponent<YesNoWindowControoler>();
		Assert.Equal("Go on to floor 5?", judge.text.text);
		judge.YesButton();
		Engine.Run(0.1f);
		Assert.Equal(4, GlobalParam.missionID);
		Assert.Equal(3, GlobalParam.StartMissionID);
		Assert.Equal(9, GlobalParam.getGold);
		PlacesItsDoor();
		GlobalParam.distance = 1.05f;
		Engine.Run(0.2f);
		Assert.Equal(5, PlayerPrefs.GetInt("ClearDansion"));
		GameObject.Find("JugeWindow").GetComponent<YesNoWindowControoler>().NoButton();
		Engine.Step();
		Assert.Equal("Result", Application.loadedLevelName);

		// The arena is expected to start from zero gold, and clearing it leaves ClearDansion at 5.
		Engine.Reset();
		PlayerPrefs.SetInt("TrainingTyutorealFlg5", 1);
		main = Hub();
		main.OpenAreanaButton();
		main.yesNoWindow.GetComponent<YesNoWindowControoler>().YesButton();
		Engine.Run(0.1f);
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.True(GlobalParam.areanaFlg);
		Assert.Equal(0, GlobalParam.getGold);
		GlobalParam.distance = 1.05f;
		Engine.Run(0.2f);
		Assert.Equal(GlobalParam.STEP.GAMECLEAR, GlobalParam.nowStep);
		Assert.Equal(5, PlayerPrefs.GetInt("ClearDansion"));
	}

	/// <summary>
	/// Makes count components of type T, each on its own object named after the type and its index,
	/// to fill the skill controller's per-slot arrays.
	/// </summary>
	static T[] Many<T>(int count) where T : Component, new() {
		T[] all = new T[count];
		for (int i = 0; i < count; i++) all[i] = Make<T>(typeof(T).Name + i);
		return all;
	}

	/// <summary>
	/// Slot 2 is saved as -1 and is expected to show "-". Resources gets a prefab under
	/// SkillObj/skill_5 carrying ShotAttacks, so the shots it yields can be counted with
	/// FindObjectsOfType.
	/// </summary>
	[Fact]
	public void SkillSlotsChargeFireAndCastOnTheirOwn() {
		PlayerPrefs.SetString("SkillData0", "0,40,0,20,0,0,0,1,20,0");
		PlayerPrefs.SetString("SkillData1", "5,30,0,10,0,0,0,2,20,0");
		PlayerPrefs.SetInt("skill0_0", 0);
		PlayerPrefs.SetInt("skill0_1", 1);
		PlayerPrefs.SetInt("skill0_2", -1);
		GlobalParam.skillChargePlus = 50;
		GlobalParam.PlayerMaxHP = 100;
		GameObject shot = Engine.Prefab("skill_5");
		shot.AddComponent<ShotAttacks>();
		Resources.assets["SkillObj/skill_5"] = shot;
		SkillControoler skills = Make<SkillControoler>("SkillControoler");
		skills.skillObj = new GameObject[3];
		skills.skillIcon = Many<UISprite>(3);
		skills.skillButtonSprite = Many<UISprite>(3);
		skills.chageLevelLabel = Many<UILabel>(3);
		skills.chageLevelTitleLabel = Many<UILabel>(3);
		skills.buttonColor = skills.color = skills.textColor = Scenes.Colors(2);
		skills.levelColor = Scenes.Colors(4);
		skills.soundControoler = Scenes.Sound(null);
		skills.autoMagicButton = Make<UIButton>("Auto");
		skills.autoMagicButton.gameObject.AddComponent<UISprite>();
		skills.autoButtonLavel = Make<UILabel>("AutoLabel");
		skills.player = Make<CharacterControoler>("Player");
		skills.player.enabled = false;
		CharacterController body = skills.player.gameObject.AddComponent<CharacterController>();
		Engine.Step();
		Assert.Equal("-", skills.chageLevelLabel[2].text);
		Assert.Equal("skill_Icon_5", skills.skillIcon[1].spriteName);

		GlobalParam.nowStep = GlobalParam.STEP.GAME;
		// A cast at charge level 0 does nothing, so HP stays 0. After 1.1 s, slot 0 has reached
		// level 1 and slot 1 level 2, while the empty slot stays at 0.
		skills.SkillButton1();
		Assert.Equal(0, GlobalParam.PlayerNowHP);
		Engine.Run(1.1f);
		Assert.Equal(new[] { 1, 2, 0 }, GlobalParam.skillLevel);
		Assert.Equal("2", skills.chageLevelLabel[1].text);
		// Casting slot 0 at level 1 heals to 40 and sets its level back to 0. A later cast, after
		// 2.1 s more, heals from 0 to 60.
		skills.SkillButton1();
		Assert.Equal(40, GlobalParam.PlayerNowHP);
		Assert.Equal("0", skills.chageLevelLabel[0].text);
		Engine.Run(2.1f);
		GlobalParam.PlayerNowHP = 0;
		skills.SkillButton1();
		Assert.Equal(60, GlobalParam.PlayerNowHP);

		// Slot 1's cast at level 3 is expected to give five ShotAttacks within 0.7 s and empty
		// that slot's charge. Each shot is tied to this controller, level 3, the player's
		// CharacterController and slot index 1.
		Assert.Equal(3, GlobalParam.skillLevel[1]);
		skills.SkillButton2();
		Engine.Run(0.7f);
		ShotAttacks[] shots = Object.FindObjectsOfType<ShotAttacks>();
		Assert.Equal(5, shots.Length);
		Assert.All(shots, s => Assert.True(s.skillControoler == skills && s.chageLevel == 3 && s.me == body && s.playerFlg && s.skillIndex == 1));
		Assert.Equal(0, GlobalParam.skillLevel[1]);

		// With auto magic on and saved as 1, HP rises from 50 to 90 by itself. No shots are added
		// until enemyAliveNum is 2 and distance is 20.
		skills.AutoButton();
		Assert.Equal(1, PlayerPrefs.GetInt("autoMagic"));
		GlobalParam.PlayerNowHP = 50;
		Engine.Run(1.2f);
		Assert.Equal(90, GlobalParam.PlayerNowHP);
		Assert.Equal(5, Object.FindObjectsOfType<ShotAttacks>().Length);
		GlobalParam.enemyAliveNum = 2;
		GlobalParam.distance = 20;
		Engine.Run(1);
		Assert.True(Object.FindObjectsOfType<ShotAttacks>().Length > 5);
		skills.AutoButton();
		Assert.Equal(0, PlayerPrefs.GetInt("autoMagic"));
	}

	/// <summary>
	/// With PlayerShotTime 0.5, no group exists at 0.48 s but two are expected by 0.53 s. Each
	/// group clones the prefab's two shots, making four, all carrying the speed, range, player flag
	/// and GameControoler set here.
	/// </summary>
	[Fact]
	public void PlayerShootsGroupsThatCarryTheWeaponsLook() {
		GlobalParam.PlayerShotTime = 0.5f;
		GlobalParam.PlayerShotSpeed = 4;
		GlobalParam.PlayerShotDistance = 1;
		GlobalParam.PlayerShotNum = 2;
		GlobalParam.PlayerShotBaseID = 3;
		GameObject grupe = Engine.Prefab("BulletGrupe");
		BulletGrupeControoler bullets = grupe.AddComponent<BulletGrupeControoler>();
		bullets.shotAttacks = new ShotAttacks[2];
		for (int i = 0; i < 2; i++) {
			GameObject shot = Scenes.Obj("Shot" + i, grupe);
			shot.AddComponent<BoxCollider>();
			bullets.shotAttacks[i] = shot.AddComponent<ShotAttacks>();
		}
		CharacterControoler player = Make<CharacterControoler>("Player");
		player.bulletGrupe = grupe;
		player.gameControoler = Engine.Prefab("Game").AddComponent<GameControoler>();
		GlobalParam.nowStep = GlobalParam.STEP.GAME;
		Engine.Run(0.48f);
		Assert.Empty(Object.FindObjectsOfType<BulletGrupeControoler>());
		Engine.Run(0.05f);
		Assert.Equal(2, Object.FindObjectsOfType<BulletGrupeControoler>().Length);
		Engine.Step();
		ShotAttacks[] shots = Object.FindObjectsOfType<ShotAttacks>();
		Assert.Equal(4, shots.Length);
		Assert.All(shots, s => Assert.True(s.moveSpeed == 4 && s.maxDistance == 1 && s.playerFlg && s.gameControoler == player.gameControoler));
		// The collider height 0.21 and scale 2.2 are the look expected for PlayerShotBaseID 3.
		Assert.Equal(0.21f, shots[0].GetComponent<BoxCollider>().size.y);
		Assert.Equal(2.2f, shots[0].transform.localScale.y);
		float y = shots[0].transform.position.y;
		// One step moves a shot by moveSpeed/60, here 4/60, checked to three decimals.
		Engine.Step();
		Assert.Equal(y + 4f / 60, shots[0].transform.position.y, 3);

		// On GAMECLEAR the shots are gone within 0.3 s, while the groups stay until 3 s have
		// passed in all.
		GlobalParam.nowStep = GlobalParam.STEP.GAMECLEAR;
		Engine.Run(0.3f);
		Assert.Empty(Object.FindObjectsOfType<ShotAttacks>());
		Assert.Equal(2, Object.FindObjectsOfType<BulletGrupeControoler>().Length);
		Engine.Run(2.7f);
		Assert.Empty(Object.FindObjectsOfType<BulletGrupeControoler>());
	}

	/// <summary>
	/// Tubo0 is expected to break within 1.5 s and leave exactly one chest at height 1. An enemy
	/// collider and a stray ShotAttacks put on Tubo1 leave that pot standing.
	/// </summary>
	[Fact]
	public void PlayerShotBreaksAPotOnceIntoOneChest() {
		PlayerPrefs.SetInt("TrainingTyutorealFlg1", 1);
		Battle();
		GameObject pot = GameObject.Find("Tubo1");
		Make<BoxCollider>("Enemy").transform.position = pot.transform.position;
		Make<ShotAttacks>("Stray").gameObject.AddComponent<BoxCollider>().transform.position = pot.transform.position;
		Engine.Run(1.5f);
		Assert.True(GameObject.Find("Tubo0") == null);
		Assert.False(pot == null);
		Transform chest = Assert.Single(Object.FindObjectsOfType<TorejyarBox>()).transform;
		Assert.Equal(1f, chest.position.y);
	}

	/// <summary>
	/// Rarity index 2 shows the third sprite and counts into getTorejyarBox3 by 1.8 s, not by 1.7
	/// s. The box then scales and leaves a GetEffect clone at its height of 3. It is destroyed
	/// between 2.2 and 2.3 s without counting a second time.
	/// </summary>
	[Fact]
	public void ChestCountsByRarityAndLeavesItsEffect() {
		GameControoler game = Engine.Prefab("Game").AddComponent<GameControoler>();
		game.soundControoler = Scenes.Sound(null);
		game.battleView = Engine.Prefab("BattleView").AddComponent<BattleView>();
		game.battleView.torejyarGetEff = Engine.Prefab("GetEffect");
		TorejyarBox box = Make<TorejyarBox>("Box");
		box.transform.position = new Vector3(0, 3, 0);
		box.gameObject.AddComponent<SpriteRenderer>();
		box.gameObject.AddComponent<TweenScale>();
		box.gameControoler = game;
		box.torejyarSprite = new[] { new Sprite(), new Sprite(), new Sprite() };
		box.InstanceTrejyrBox(2);
		Assert.Same(box.torejyarSprite[2], box.GetComponent<SpriteRenderer>().sprite);
		Engine.Run(1.7f);
		Assert.Equal(0, GlobalParam.getTorejyarBox3);
		Engine.Run(0.1f);
		Assert.Equal(1, GlobalParam.getTorejyarBox3);
		Assert.True(box.GetComponent<TweenScale>().enabled);
		Assert.Equal(3f, Assert.Single(Object.FindObjectsOfType<Transform>(), t => t.name == "GetEffect(Clone)").position.y);
		Engine.Run(0.4f);
		Assert.False(box == null);
		Engine.Run(0.1f);
		Assert.True(box == null);
		Assert.Equal(1, GlobalParam.getTorejyarBox3);
	}

	[Fact]
	public void ResultsOpenEachBoxSellTheLowOnesAndAddTheGold() {
		// The object tagged BGMObj is expected to stop when the results open. HaveGold is saved as
		// the string 350, the 100 held plus the 250 won, before any sale.
		AudioSource bgm = Make<AudioSource>("BGM");
		bgm.tag = "BGMObj";
		bgm.isPlaying = true;
		GlobalParam.getTorejyarBox1 = 1;
		GlobalParam.getTorejyarBox3 = 1;
		GlobalParam.getGold = 250;
		GlobalParam.haveGold = 100;
		PlayerPrefs.SetInt("AutoSellFlg", 1);
		GlobalParam.langage = 1;
		ResultControoler result = Scenes.Result();
		Engine.Step();
		Assert.Equal("350", PlayerPrefs.GetString("HaveGold"));
		Assert.False(bgm.isPlaying);
		Assert.Equal(2, result.grid.GetComponentsInChildren<TorejyarBoxSprite>().Length);
		// Going home is refused while the boxes are still opening. The gold label reads 250 by 0.5
		// s, and the two drops appear one at a time between 1.9 and 2.6 s.
		result.BackToHome();
		Assert.False(result.backFeed.activeSelf);
		Engine.Run(0.5f);
		Assert.Equal("250", result.goldLabel.text);
		Engine.Run(1.4f);
		Assert.Empty(Object.FindObjectsOfType<DropItemMove>());
		Engine.Run(0.2f);
		Assert.Single(Object.FindObjectsOfType<DropItemMove>());
		Engine.Run(0.5f);
		DropItemMove[] drops = Object.FindObjectsOfType<DropItemMove>();
		Assert.Equal(2, drops.Length);
		// Drops of rarity below 1 are sold at once, with dataIndex -1 and a price of 22 for a
		// skill or column 15 of ItemDatas for an item. Kept drops are saved under SkillData or
		// ItemData with their index, except the ticket with ID 10000. haveGold ends at 350 plus
		// every sell price.
		foreach (DropItemMove drop in drops) {
			if (drop.rearty < 1) {
				Assert.Equal(-1, drop.dataIndex);
				Assert.Equal(drop.skillFlg ? 22 : ItemData.ItemDatas[drop.ID, 15], drop.sellPrice);
				Assert.Equal(drop.sellPrice + "G", drop.priceLabel.text);
			} else {
				Assert.True(drop.ID == 10000 || PlayerPrefs.HasKey((drop.skillFlg ? "SkillData" : "ItemData") + drop.dataIndex));
			}
		}
		Assert.Equal(350 + drops.Sum(d => d.sellPrice), GlobalParam.haveGold);

		// A sold drop opens no window, and a kept item opens its card with the English name. Going
		// home waits until the card is closed; 1.3 s later the Home scene loads and the BGM object
		// is destroyed.
		drops.First(d => d.dataIndex == -1).SendMessage("OnClick");
		Assert.False(GlobalParam.WindowOpenFlg);
		DropItemMove item = drops.First(d => d.dataIndex != -1 && !d.skillFlg);
		item.SendMessage("OnClick");
		ItemPlate card = result.itemPlate.GetComponent<ItemPlate>();
		Assert.True(result.itemPlate.activeSelf);
		Assert.Equal(ItemData.ItemNameEn[item.ID], card.itemNameLabel.text.Split(" Lv.")[0]);
		Assert.Equal("CLOSE", card.buttonLabel.text);
		result.BackToHome();
		Assert.False(result.backFeed.activeSelf);
		card.ChoiceButton();
		Assert.False(result.itemPlate.activeSelf);
		result.BackToHome();
		Assert.True(result.backFeed.activeSelf);
		Engine.Run(1.3f);
		Assert.Equal("Home", Application.loadedLevelName);
		Assert.True(bgm == null);

		// In the arena, haveGold minus the earlier drops' sales is expected to come to 352.
		Engine.Reset();
		GlobalParam.areanaFlg = true;
		GlobalParam.getGold = 250;
		Scenes.Result();
		Engine.Step();
		Assert.Equal(352, GlobalParam.haveGold - drops.Sum(d => d.sellPrice));

		Engine.Reset();
		GlobalParam.areanaFlg = false;
		GlobalParam.getTorejyarBox1 = GlobalParam.getGold = 0;
		PlayerPrefs.SetInt("AutoSellFlg", 5);
		// Searches for a seed whose first two draws are a Range(0, 7) other than 0 and a Range(0,
		// 20) of 0. It then reseeds with that seed so the Result scene starts from the same draws.
		for (int seed = 0; ; seed++) {
			Random.InitState(seed);
			if (Random.Range(0, 7) != 0 && Random.Range(0, 20) == 0) {
				Random.InitState(seed);
				break;
			}
		}
		// With getTorejyarBox1 and getGold at 0, that seed is expected to give a single drop, the
		// ticket with ID 10000. The ticket sells for 0, leaves haveGold unchanged and saves
		// EXDungeonCiket as 1.
		long gold = GlobalParam.haveGold;
		Scenes.Result();
		Engine.Run(2.1f);
		DropItemMove ticket = Assert.Single(Object.FindObjectsOfType<DropItemMove>());
		Assert.Equal(10000, ticket.ID);
		Assert.Equal(0, ticket.sellPrice);
		Assert.Equal(gold, GlobalParam.haveGold);
		Assert.Equal(1, PlayerPrefs.GetInt("EXDungeonCiket"));
	}
}
