/*
 * Drives the home hub through MainControoler and its windows, each test starting from the reset
 * scene and save that GameTest gives. Most tests write save keys or generate records first, call
 * Hub to load Home, then call the same button methods the UI would and check labels, PlayerPrefs
 * and GlobalParam. The windows share the flags MainWindowOpenFlg, WindowOpenFlg and
 * WindowOpenCount, which decide whether another window may open, so tests close windows in the
 * order they opened them. Engine.Step and Engine.Run advance frames and time so that delayed and
 * per-frame work actually runs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HubTests : GameTest {

	/// <summary>
	/// The hub keeps the tutorial as a plain GameObject; its TyutorealWindow component holds the
	/// title and text labels read by these tests.
	/// </summary>
	static TyutorealWindow Tyutoreal(MainControoler main) { return main.tyutorealWindow.GetComponent<TyutorealWindow>(); }
	/// <summary>
	/// The first UILabel under a window is the message these tests compare.
	/// </summary>
	static UILabel Text(GameObject window) { return window.GetComponentInChildren<UILabel>(); }

	[Fact]
	public void FirstLaunchWritesTheSaveAndPlaysTheOpening() {
		// Hub(true) writes no save first, so each value checked below must have been written by
		// the hub itself on a first launch.
		Hub(true);
		Assert.Equal(1, PlayerPrefs.GetInt("FarstData"));
		Assert.Equal(0, GetState.ItemIndexData(PlayerPrefs.GetInt("UnitItem0_0"))[0]);
		Assert.Equal("Opening", Application.loadedLevelName);
		Assert.Null(GameObject.Find("Home"));
		// The opening's first line appears only after one more frame, once the Opening scene's
		// scripts have run.
		Engine.Step();
		Assert.Equal("- Infinite Dungeon -", GameObject.Find("OpeningText").GetComponent<UILabel>().text);
	}

	[Fact]
	public void LaterLaunchLoadsThePlayerCountsStockAndOpensTheTutorial() {
		GetState.GameDataInstance();
		PlayerPrefs.SetInt("unitLevel0", 2);
		PlayerPrefs.SetInt("BestScore", 321);
		PlayerPrefs.SetInt("TrainingTyutorealFlg0", 0);
		// Fifty items and twenty-five skills are the stock counts asserted below and are enough to
		// raise both over-limit flags.
		for (int i = 0; i < 50; i++) ItemDataGenerate.ItemGenerate(0, 0, 0);
		for (int i = 0; i < 25; i++) ItemDataGenerate.SkillGenerate(0, 0, 0);
		MainControoler main = Hub();
		// Level 2 in the save is shown as Lv.3, so the label is the stored level plus one; a level
		// of 1 shows as Lv.2 further down.
		Assert.Equal(48, GlobalParam.PlayerMaxHP);
		Assert.Equal("48", main.unitDetealWindowControoler.paramLabel[0].text);
		Assert.Equal("Lv.3", main.unitDetealWindowControoler.levelLabel.text);
		Assert.Equal("321", main.bestScoreLavel.text);
		Assert.Equal(50, GlobalParam.itemHaveNum);
		Assert.Equal(25, GlobalParam.skillHaveNum);
		Assert.True(GlobalParam.ItemOverFlg && GlobalParam.SkillOverFlg);
		Assert.True(GlobalParam.MainWindowOpenFlg);
		// The badge stays hidden while the first tutorial is unseen and shows once it is marked
		// seen, as the second launch checks.
		Assert.False(main.stockCheker.bage.activeSelf);
		// The first tutorial is still hidden at 3.3 s and open by 3.6 s.
		Engine.Run(3.3f);
		Assert.False(main.tyutorealWindow.activeSelf);
		Engine.Run(0.3f);
		Assert.Equal("About this game", Tyutoreal(main).title.text);

		// Only the scene is reset here, so the save written above carries over to this second
		// launch.
		Engine.Reset();
		PlayerPrefs.SetInt("TrainingTyutorealFlg0", 1);
		main = Hub();
		Assert.True(main.stockCheker.bage.activeSelf);
		Engine.Run(4);
		Assert.False(main.tyutorealWindow.activeSelf);
	}

	[Fact]
	public void SocialWindowAndWarpGateOpenOnce() {
		// A ClearDansion of 29 is enough for both the ranking prompt and the warp gate.
		PlayerPrefs.SetInt("ClearDansion", 29);
		MainControoler main = Hub();
		Assert.Equal("You have cleared floor 11!\nCompete with other treasure hunters in the ranking.", Text(main.socialWindow).text);
		Assert.True(main.WarpObj.activeSelf);
		// The ticket is given on the launch that opens the gate; the second launch below checks
		// that it stays at 1.
		Assert.Equal(1, PlayerPrefs.GetInt("EXDungeonCiket"));
		Assert.False(main.arrartWindow.activeSelf);
		// The warp alert waits half a second after load, so it is still hidden before this run.
		Engine.Run(0.5f);
		Assert.Equal("The warp gate has opened!\nYou got a Special Dungeon ticket.", Text(main.arrartWindow).text);

		// On a second launch with the same save neither window reappears, so both are one-time
		// events.
		Engine.Reset();
		main = Hub();
		Engine.Run(1);
		Assert.False(main.socialWindow.activeSelf);
		Assert.True(main.WarpObj.activeSelf);
		Assert.False(main.arrartWindow.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("EXDungeonCiket"));
	}

	[Fact]
	public void EachWindowBlocksTheOthersUntilItCloses() {
		PlayerPrefs.SetInt("ClearDansion", 7);
		GetState.GameDataInstance();
		ItemDataGenerate.ItemGenerate(4, 0, 0);
		ItemDataGenerate.ItemGenerate(1, 0, 0);
		MainControoler main = Hub();
		// With the team window open, the option window refuses to open.
		main.OpenTeamWindow();
		main.OpenOptionWindow();
		Assert.True(main.unitDetealWindow.activeSelf);
		Assert.False(main.optionWindow.activeSelf);
		main.unitDetealWindowControoler.CloseButton();
		// The ranking window blocks help the same way, and closing it must also hide it.
		main.OpenRankingWindow();
		main.OpenHelpWindow();
		Assert.True(main.socialController.rankingWindow.activeSelf);
		Assert.False(main.helpWindow.activeSelf);
		main.CloseRankingWindow();
		Assert.False(main.socialController.rankingWindow.activeSelf);

		// While the dungeon window is open, asking to change the dungeon shows no yes/no window.
		main.OpenDansionWindow();
		main.OpenDansionChangeWindow();
		// The floor list built for ClearDansion 7 has the three entries asserted.
		Assert.Equal("Floor 1\nFloor 4\nFloor 7\n", main.dansionControoler.floorLabel.text);
		Assert.False(main.yesNoWindow.activeSelf);
		main.CloseDansionWindow();
		// With the dungeon window closed, the same request now asks for confirmation.
		main.OpenDansionChangeWindow();
		Assert.Equal("Change the dungeon?", Text(main.yesNoWindow).text);
		main.yesNoWindow.GetComponent<YesNoWindowControoler>().NoButton();

		main.OpenColectionWindow();
		// The collection lists every item generated above, with its kind.
		Assert.StartsWith("Knife Knife x1\nLong Bow Bow x1\n", main.itemCollectionControoler.listLabel.text);
		main.CloseColectionWindow();
		Assert.False(main.itemCollectionControoler.gameObject.activeSelf);

		main.OpenSellItemWindow();
		main.OpenOptionWindow();
		Assert.False(main.optionWindow.activeSelf);
		// The sell list shows the armor before the bow, and the count shows two items out of a
		// limit of 50.
		Assert.Equal(new[] { "Leather Armor", "Long Bow" }, main.itemWindow.GetComponentsInChildren<ItemPlate>().Select(p => p.itemNameLabel.text));
		Assert.Equal("2 / 50", main.itemWindow.GetComponent<ItemWindowControoler>().haveItemNum.text);
		main.CloseItemWindow();
		// The closed window's cards are destroyed, which Unity applies only at the end of the
		// frame, hence the step before checking.
		Engine.Step();
		Assert.False(main.itemWindow.activeSelf);
		Assert.Empty(Object.FindObjectsOfType<ItemPlate>());
		// With every other window closed, options may now open, and closing them clears
		// MainWindowOpenFlg.
		main.OpenOptionWindow();
		Assert.True(main.optionWindow.activeSelf);
		main.CloseOptionWindow();
		Assert.False(GlobalParam.MainWindowOpenFlg);
	}

	[Fact]
	public void RankingShowsMedalsAndPostsThemOnlyOnceSaved() {
		// With the game's language left at its first value and the system set to Japanese, the
		// medal count is shown with a Japanese counter.
		Application.systemLanguage = SystemLanguage.Japanese;
		PlayerPrefs.SetInt("TotalMedal", 5);
		MainControoler main = Hub();
		main.OpenRankingWindow();
		Assert.Equal("5個", main.socialController.rankingMedalLabel.text);
		// While the Sinin key is unset, opening the ranking posts no score.
		Assert.Empty(Social.scores);
		main.CloseRankingWindow();
		// Once Sinin is saved, reopening the ranking posts the medal total to the leaderboard, and
		// langage 1 shows the bare number.
		PlayerPrefs.SetInt("Sinin", 1);
		GlobalParam.langage = 1;
		main.OpenRankingWindow();
		Assert.Equal("5", main.socialController.rankingMedalLabel.text);
		Assert.Equal(new long[] { 5 }, Social.scores[GlobalParam.leaderboardID]);
	}

	[Fact]
	public void LevelUpOffersTheNextPriceUntilTheTop() {
		GetState.GameDataInstance();
		// The level-up price of 500 leaves 200 of the 700 gold, as the asserts below trace.
		PlayerPrefs.SetString("HaveGold", "700");
		MainControoler main = Hub();
		main.LevelUPButton();
		Assert.Equal("Level up for 500G?\nGold: 700G", Text(main.yesNoWindow).text);
		// The yes/no prompt counts as a main window while it is open.
		Assert.True(GlobalParam.MainWindowOpenFlg);
		YesNoWindowControoler yesNo = main.yesNoWindow.GetComponent<YesNoWindowControoler>();
		yesNo.YesButton();
		Assert.Equal("200", PlayerPrefs.GetString("HaveGold"));
		Assert.Equal(1, PlayerPrefs.GetInt("unitLevel0"));
		// At stored level 1 the maximum HP becomes 38, and the detail window is refreshed to Lv.2.
		Assert.Equal(38, GlobalParam.PlayerMaxHP);
		Assert.Equal("Lv.2", main.unitDetealWindowControoler.levelLabel.text);
		Assert.False(main.yesNoWindow.activeSelf || GlobalParam.MainWindowOpenFlg);
		// With 200 gold the next level-up fails: an alert opens and neither gold nor level
		// changes.
		main.LevelUPButton();
		yesNo.YesButton();
		Assert.Equal("You do not have enough gold.", Text(main.arrartWindow).text);
		Assert.Equal(200, GlobalParam.haveGold);
		Assert.Equal(1, PlayerPrefs.GetInt("unitLevel0"));
		main.arrartWindow.GetComponent<ArratWindow>().CloseButton();
		// The alert is closed before answering No, so the prompt is left closed as well.
		yesNo.NoButton();
		// At stored level 50 the button skips the price prompt and opens an alert, which sets
		// WindowOpenFlg but not MainWindowOpenFlg.
		PlayerPrefs.SetInt("unitLevel0", 50);
		main.LevelUPButton();
		Assert.False(main.yesNoWindow.activeSelf);
		Assert.Equal("Your level is at its maximum.", Text(main.arrartWindow).text);
		Assert.True(GlobalParam.WindowOpenFlg);
		Assert.False(GlobalParam.MainWindowOpenFlg);
		main.arrartWindow.GetComponent<ArratWindow>().CloseButton();
		Assert.False(GlobalParam.WindowOpenFlg);
	}

	[Fact]
	public void WarpListNeedsTheGateAndArenaAsksAfterItsTutorial() {
		MainControoler main = Hub();
		// Without WarpGateOpen the list stays shut and an alert explains why.
		main.OpenWarpButton();
		Assert.False(main.exDungeonList.activeSelf);
		Assert.Equal("The warp gate is not open yet.", Text(main.arrartWindow).text);
		PlayerPrefs.SetInt("WarpGateOpen", 1);
		main.OpenWarpButton();
		// Opening the list also shows its tutorial the first time; paging through it saves
		// TrainingTyutorealFlg4 and clears WindowOpenFlg.
		Assert.True(main.exDungeonList.activeSelf);
		Assert.Equal("About Special Dungeon", Tyutoreal(main).title.text);
		Pages(Tyutoreal(main));
		Assert.Equal(1, PlayerPrefs.GetInt("TrainingTyutorealFlg4"));
		Assert.False(GlobalParam.WindowOpenFlg);
		main.CloseWarpButton();
		Assert.False(main.exDungeonList.activeSelf);

		// On the first press the arena shows its tutorial, and the entry prompt appears only after
		// the last page.
		main.OpenAreanaButton();
		Assert.Equal("About arena", Tyutoreal(main).title.text);
		Assert.False(main.yesNoWindow.activeSelf);
		Pages(Tyutoreal(main));
		Assert.Equal("Enter the arena?", Text(main.yesNoWindow).text);
		// The prompt is hidden directly so the next press can be seen to reopen it.
		main.yesNoWindow.SetActive(false);
		// With the arena tutorial seen, the prompt opens at once and no tutorial is shown.
		main.OpenAreanaButton();
		Assert.True(main.yesNoWindow.activeSelf);
		Assert.False(main.tyutorealWindow.activeSelf);
		// The alert is hidden first, so its being active afterwards shows that the over-limit flag
		// made this press reopen it.
		GlobalParam.SkillOverFlg = true;
		main.arrartWindow.SetActive(false);
		main.OpenAreanaButton();
		Assert.Equal("You have reached the limit of items or skills.", Text(main.arrartWindow).text);
		Assert.True(main.arrartWindow.activeSelf);
	}

	[Fact]
	public void HelpTopicPagesThroughTheTutorialWindow() {
		MainControoler main = Hub();
		main.OpenHelpWindow();
		// One frame is needed before the help window's topic titles are filled in.
		Engine.Step();
		HelpWindow help = main.helpWindow.GetComponent<HelpWindow>();
		Assert.Equal("About magic", help.titleLabel[2].text);
		help.Help2Button();
		help.Help3Button();
		// While a topic is shown in the tutorial window, closing help does nothing; the help
		// window stays open.
		help.CloseHelpWindow();
		Assert.True(main.helpWindow.activeSelf);
		TyutorealWindow window = Tyutoreal(main);
		Assert.Equal("About magic", window.title.text);
		Assert.Equal("You can tap the magic icons at the bottom of the screen to use magic.", window.text.text);
		// Each tutorial button press turns one page; after the second page three more presses
		// close the window.
		window.TyutorealButton();
		Assert.Equal("Your magic will recharge after a set amount of time, allowing you to cast it again.", window.text.text);
		for (int i = 0; i < 3; i++) window.TyutorealButton();
		Assert.False(window.gameObject.activeSelf);
		// Once the topic has closed, a second close shuts help and clears MainWindowOpenFlg.
		help.CloseHelpWindow();
		Assert.False(main.helpWindow.activeSelf);
		Assert.False(GlobalParam.MainWindowOpenFlg);
	}

	[Fact]
	public void TutorialsPageInBothLanguagesAndEndWithTheirAction() {
		MainControoler main = Hub();
		TyutorealWindow window = Tyutoreal(main);
		// langage 0 selects the Japanese texts; the window is reactivated before each
		// ShowTyutoreal because paging to the end leaves it inactive.
		GlobalParam.langage = 0;
		window.gameObject.SetActive(true);
		window.ShowTyutoreal(1);
		Assert.Equal("チュートリアル1", window.title.text);
		window.TyutorealButton();
		Assert.Equal("ダンジョン内の移動は\n[ffcc00]スワイプ[-]で行います", window.text.text);
		Pages(window);
		// Finishing the first tutorial marks it seen and sets the next step to GAME.
		Assert.Equal(GlobalParam.STEP.GAME, GlobalParam.nextStep);
		Assert.Equal(1, PlayerPrefs.GetInt("TrainingTyutorealFlg1"));

		GlobalParam.langage = 1;
		// The flag is set so the check after paging shows that finishing tutorial 0 clears it.
		GlobalParam.MainWindowOpenFlg = true;
		window.gameObject.SetActive(true);
		window.ShowTyutoreal(0);
		Assert.Equal("This game is an action RPG where the goal is to explore deep into the underground dungeon while while collecting equipment.", window.text.text);
		Pages(window);
		Assert.False(GlobalParam.MainWindowOpenFlg);
		Assert.Equal(1, PlayerPrefs.GetInt("TrainingTyutorealFlg0"));

		// Tutorial 2 ends by asking whether to go on, with the floor taken from StartMissionID 4.
		GlobalParam.StartMissionID = 4;
		window.gameObject.SetActive(true);
		window.ShowTyutoreal(2);
		Pages(window);
		Assert.Equal("Go on to floor 6?", Text(main.yesNoWindow).text);
		Assert.Equal(1, PlayerPrefs.GetInt("TrainingTyutorealFlg2"));
	}

	[Fact]
	public void SellCardShowsTheItemAndSellsOnlyUnlocked() {
		GetState.GameDataInstance();
		// ItemData0 was written by GameDataInstance, so this record is a second, unequipped item;
		// with a shown limit of 1 it puts the stock over the limit.
		PlayerPrefs.SetString("ItemData1", "1,0,36,70,64,52,0,7,9,1,-1,0,3,1,302,2");
		GlobalParam.maxHaveItemNumShow = 1;
		MainControoler main = Hub();
		Assert.True(GlobalParam.ItemOverFlg);
		main.OpenSellItemWindow();
		ItemPlate card = main.itemWindow.GetComponentInChildren<ItemPlate>();
		Assert.Equal("Long Bow Lv.3", card.itemNameLabel.text);
		// The card shows the record's values 36, 70 as 0.70, 64 as 6.4 and 52 as 5.2, and its
		// price 302 on the button.
		Assert.Equal(new[] { "-", "36", "0.70", "6.4", "5.2" }, card.itemTextLabel.Select(l => l.text));
		Assert.Equal("[fff700]+7%[-] fire element.\nGrants [fff700]1[-] additional attack.\n", card.BigText.GetComponent<UILabel>().text);
		Assert.Equal("S.RARE", card.raretyLabel.text);
		Assert.Equal("Bow", card.typeLabel.text);
		Assert.Equal("Sell\n[ffcc00]302G[-]", card.buttonLabel.text);
		// Protection toggles: the first press disables selling and relabels the button, the second
		// press enables it again.
		card.ProtectionButton();
		Assert.False(card.buttonObj.GetComponent<UIButton>().enabled);
		Assert.Equal("Not sold", card.buttonLabel.text);
		card.ProtectionButton();
		Assert.True(card.buttonObj.GetComponent<UIButton>().enabled);
		card.ChoiceButton();
		// One frame lets the sold card's destruction take effect; the sale adds 302 to a starting
		// balance of 0, deletes the record and lifts the over-limit flag.
		Engine.Step();
		Assert.Equal("302", PlayerPrefs.GetString("HaveGold"));
		Assert.False(PlayerPrefs.HasKey("ItemData1"));
		Assert.Empty(Object.FindObjectsOfType<ItemPlate>());
		Assert.False(GlobalParam.ItemOverFlg);
	}

	static ItemPlate[] Plates(MainControoler main) {
		// Steps a frame so newly made or destroyed cards settle, then orders them by posIndex,
		// their place in the list.
		Engine.Step();
		return main.itemWindow.GetComponentsInChildren<ItemPlate>().OrderBy(p => p.posIndex).ToArray();
	}

	// As NGUI's drag panel moves a list's grid; the cards check their place every 0.02 s.
	static void Scroll(Transform grid, float dy) {
		// The offset is in world units; the run of 0.1 s covers five of the cards' 0.02 s checks.
		grid.Translate(0, dy, 0);
		Engine.Run(0.1f);
	}

	[Fact]
	public void ListsLongerThanTheirCardsMoveCardsThatLeaveTheTop() {
		// Ten items and ten skills are more than the seven item cards and six skill cards made, so
		// cards are reused as the list scrolls.
		GetState.GameDataInstance();
		for (int i = 0; i < 10; i++) {
			ItemDataGenerate.ItemGenerate(i % 5, 0, 0);
			ItemDataGenerate.SkillGenerate(i % 8, 0, 0);
		}
		MainControoler main = Hub();
		main.OpenSellItemWindow();
		ItemPlate[] items = Plates(main);
		Assert.Equal(7, items.Length);
		Transform grid = main.itemWindow.GetComponent<ItemWindowControoler>().gridObj.transform;
		Scroll(grid, 1.5f);
		// Scrolling up 1.5 makes the cards show positions 3 to 9; the three cards that left the
		// top now show the last three records.
		Assert.Equal(Enumerable.Range(3, 7), Plates(main).Select(p => p.itemIndex));
		Assert.Equal(GetState.haveItemDataList.Skip(7).Select(d => d.itemIndex), items.Take(3).Select(p => p.itemDataIndex));
		// The move back of 2.3 leaves a net offset of -0.8, which returns the cards to positions 0
		// to 6, so the first card shows the first record again.
		Scroll(grid, -2.3f);
		Assert.Equal(Enumerable.Range(0, 7), Plates(main).Select(p => p.itemIndex));
		Assert.Equal(GetState.haveItemDataList[0].itemIndex, items[0].itemDataIndex);
		main.CloseItemWindow();

		ShopControoler shop = main.GetComponent<ShopControoler>();
		shop.OpenSellSkillWindow();
		GameObject skillGrid = shop.skillListWindow.gridObj2;
		SkillListPlate[] skills = skillGrid.GetComponentsInChildren<SkillListPlate>();
		Assert.Equal(6, skills.Length);
		Scroll(skillGrid.transform, 1.5f);
		// The skill cards are read in child order, not by posIndex, so after the scroll the first
		// three cards show positions 6 to 8 and the rest keep 3 to 5.
		Assert.Equal(new[] { 6, 7, 8, 3, 4, 5 }, skills.Select(p => p.itemIndex));
		Assert.StartsWith(SkillData.SkillNameEn[GetState.HaveSkillDataList[8].ID] + " ", skills[2].itemNameLabel.text);
		Scroll(skillGrid.transform, -2.3f);
		Assert.Equal(Enumerable.Range(0, 6), skills.Select(p => p.itemIndex));
		Assert.StartsWith(SkillData.SkillNameEn[GetState.HaveSkillDataList[0].ID] + " ", skills[0].itemNameLabel.text);
		shop.CloseSellSkillWindow();

		// Seven weapons under the equipped one: the top card moves onto the last of them.
		PlayerPrefs.DeleteKey("ItemData" + GetState.haveItemDataList.First(d => d.ID == 0).itemIndex);
		// The grid is still offset from the scrolls above and is put back before the weapon list
		// opens.
		grid.position = Vector3.zero;
		main.OpenTeamWindow();
		main.unitDetealWindowControoler.OpenItemWindow(0);
		ItemPlate top = Plates(main)[0];
		// A scroll of only 0.2 is enough to move the top card.
		Scroll(grid, 0.2f);
		Assert.Equal(7, GetState.haveItemDataList.Count);
		Assert.Equal(GetState.haveItemDataList[6].itemIndex, top.itemDataIndex);
	}

	[Fact]
	public void EquipListChecksThenEquipsKeepsOrRemoves() {
		GetState.GameDataInstance();
		int armor = ItemDataGenerate.ItemGenerate(4, 0, 0);
		ItemDataGenerate.ItemGenerate(1, 0, 0);
		MainControoler main = Hub();
		main.OpenTeamWindow();
		UnitDetealWindow unit = main.unitDetealWindowControoler;
		QuiteCheckWindowControoler check = unit.quiteCheckWindow;
		// Slot 1 lists only the armor, and opening the list raises WindowOpenCount to 1.
		unit.OpenItemWindow(1);
		Assert.Equal(1, GlobalParam.WindowOpenCount);
		ItemPlate[] plates = Plates(main);
		Assert.Equal("Equip", Assert.Single(plates).buttonLabel.text);
		plates[0].ChoiceButton();
		Assert.Equal("Equip Leather Armor ?", check.titleText.text);
		// The check window shows each current value beside the new one with its difference, e.g.
		// 30 against 50(+20).
		Assert.Equal(new[] { "30", "50(+20)", "10", "10", "0.50", "0.50", "4.0", "3.8(-0.2)" }, check.text.Take(8).Select(l => l.text));
		// A rise is drawn in color[0], a fall in color[1] and an unchanged value in color[2].
		Assert.Equal(new[] { check.color[0], check.color[2], check.color[1] }, new[] { check.text[1].color, check.text[3].color, check.text[7].color });
		// Yes equips the armor, raises maximum HP from 30 to 50, refreshes the labels and closes
		// the list.
		check.YesButton();
		Assert.Equal(armor, PlayerPrefs.GetInt("UnitItem0_1"));
		Assert.Equal(50, GlobalParam.PlayerMaxHP);
		Assert.Equal("50", unit.paramLabel[0].text);
		Assert.Equal("Leather Armor", unit.itemLabel[1].text);
		Assert.False(main.itemWindow.activeSelf);

		unit.OpenItemWindow(0);
		plates = Plates(main);
		// In the weapon slot the equipped item comes first as Remove, followed by the other
		// weapon.
		Assert.Equal(new[] { "Remove", "Equip" }, plates.Select(p => p.buttonLabel.text));
		plates[1].ChoiceButton();
		// No closes only the check; the list stays open, WindowOpenCount stays 1 and the starter
		// weapon is kept.
		check.NoButton();
		Assert.Equal(1, GlobalParam.WindowOpenCount);
		Assert.Equal(0, GetState.ItemIndexData(PlayerPrefs.GetInt("UnitItem0_0"))[0]);
		main.CloseItemWindow();
		Assert.Equal(0, GlobalParam.WindowOpenCount);

		unit.OpenItemWindow(1);
		// Choosing the equipped card removes it without a check: the slot becomes -1 and maximum
		// HP falls back to 30.
		Plates(main)[0].ChoiceButton();
		Assert.Equal(-1, PlayerPrefs.GetInt("UnitItem0_1"));
		Assert.Equal(30, GlobalParam.PlayerMaxHP);
		Assert.Equal("-", unit.itemLabel[1].text);
	}

	static SkillListPlate PlateOf(GameObject grid, int skillIndex) {
		Engine.Step();
		// -1 picks the card at the top of the list; any other value picks the first card not
		// labelled Remove whose skill record has that save index.
		return grid.GetComponentsInChildren<SkillListPlate>().First(p => skillIndex == -1 ? p.posIndex == 0
			: p.buttonText.text != "Remove" && GetState.HaveSkillDataList[p.itemIndex].skillIndex == skillIndex);
	}

	[Fact]
	public void SkillListSortsEquipsRefusesTwinsAndRemoves() {
		GetState.GameDataInstance();
		int area = ItemDataGenerate.SkillGenerate(3, 0, 0);
		int area2 = ItemDataGenerate.SkillGenerate(3, 2, 0);
		ItemDataGenerate.SkillGenerate(5, 1, 120);
		ItemDataGenerate.SkillGenerate(0, 3, 0);
		MainControoler main = Hub();
		main.OpenTeamWindow();
		UnitDetealWindow unit = main.unitDetealWindowControoler;
		SkillListWindowControoler list = unit.skillListWindow.GetComponent<SkillListWindowControoler>();
		unit.OpenSkillWindow(0);
		// The list starts sorted by level, highest first; six presses cycle through every order
		// and wrap back to the first.
		Assert.Equal("Level:\nHigh", list.sortText.text);
		foreach (string order in new[] { "Level:\nLow", "Rarity:\nHigh", "Rarity:\nLow", "Order obtained", "Type" }) {
			list.SortButton();
			Assert.Equal(order, list.sortText.text);
		}
		// The Type order sorts the owned skills by ID.
		Assert.Equal(new[] { 0, 3, 3, 5 }, GetState.HaveSkillDataList.Select(s => s.ID));
		list.SortButton();
		Assert.Equal("Level:\nHigh", list.sortText.text);

		// Equipping closes the list, fills slot 0, and leaves three skills counted out of the four
		// owned.
		PlateOf(list.gridObj, area).DisideButton();
		Assert.Equal(area, PlayerPrefs.GetInt("skill0_0"));
		Assert.False(list.gameObject.activeSelf);
		Assert.Equal("Explosion", unit.skillLabel[0].text);
		Assert.Equal(3, GlobalParam.skillHaveNum);

		unit.OpenSkillWindow(1);
		// A second skill with ID 3 is refused for slot 1: the slot stays -1 and an alert explains
		// why.
		PlateOf(list.gridObj, area2).DisideButton();
		Assert.Equal(-1, PlayerPrefs.GetInt("skill0_1"));
		Assert.Equal("A skill of the same type is already equipped.", list.arrartWindow.text.text);
		list.arrartWindow.CloseButton();
		list.CloseSkillList();

		unit.OpenSkillWindow(0);
		// The equipped skill is the top card, labelled Remove, and choosing it empties the slot
		// and counts all four skills again.
		SkillListPlate equipped = PlateOf(list.gridObj, -1);
		Assert.Equal("Remove", equipped.buttonText.text);
		equipped.DisideButton();
		Assert.Equal(-1, PlayerPrefs.GetInt("skill0_0"));
		Assert.Equal(4, GlobalParam.skillHaveNum);
	}

	[Fact]
	public void SkillShopOpensOverAFreeHubSellsAndLiftsTheLimit() {
		// A shown limit of 2 puts the two skills generated below over the limit.
		GlobalParam.maxHaveSkillNumShow = 2;
		GetState.GameDataInstance();
		ItemDataGenerate.SkillGenerate(3, 0, 0);
		int heal = ItemDataGenerate.SkillGenerate(0, 3, 0);
		MainControoler main = Hub();
		ShopControoler shop = main.GetComponent<ShopControoler>();
		SkillListWindowControoler list = shop.skillListWindow;
		Assert.True(GlobalParam.SkillOverFlg);
		main.OpenTeamWindow();
		// While the team window is open the skill shop does not open; after it closes, the shop
		// opens sorted by level.
		shop.OpenSellSkillWindow();
		Assert.False(list.gameObject.activeSelf);
		main.unitDetealWindowControoler.CloseButton();
		shop.OpenSellSkillWindow();
		Assert.Equal("Level:\nHigh", list.shopSortText.text);
		SkillListPlate card = PlateOf(list.gridObj2, heal);
		// The price shown on the button and paid on sale is the ninth field of the skill record.
		int price = GetState.SkillIndexData(heal)[8];
		Assert.Equal("Sell  [ffcc00]" + price + "G[-]", card.buttonText.text);
		card.ProtectionButton();
		Assert.False(card.buttonObj.enabled);
		Assert.Equal("Not sold", card.buttonText.text);
		card.ProtectionButton();
		card.DisideButton();
		// One frame lets the sold card's destruction take effect before the single remaining card
		// is counted.
		Engine.Step();
		Assert.Equal(price, GlobalParam.haveGold);
		Assert.False(PlayerPrefs.HasKey("SkillData" + heal));
		Assert.Single(list.gridObj2.GetComponentsInChildren<SkillListPlate>());
		Assert.False(GlobalParam.SkillOverFlg);
		shop.CloseSellSkillWindow();
		Assert.False(list.gameObject.activeSelf || GlobalParam.MainWindowOpenFlg);
		// With the limit lifted and no window open, the arena opens its tutorial instead of the
		// limit alert.
		main.OpenAreanaButton();
		Assert.False(main.arrartWindow.activeSelf);
		Assert.Equal("About arena", Tyutoreal(main).title.text);
	}

	[Fact]
	public void OptionButtonsSaveAndShowTheirValuesAndWrapRound() {
		// An auto-sell value of 4 is shown as Up to S.RARE; one press goes to 5 and the next wraps
		// round to 0, shown as OFF.
		PlayerPrefs.SetInt("AutoSellFlg", 4);
		MainControoler main = Hub();
		main.OpenOptionWindow();
		OptionWindowControoler option = main.optionWindow.GetComponent<OptionWindowControoler>();
		string[] Shown() { return new[] { option.slowModeLabel.text, option.autoSellLabel.text, option.moveSpeedLabel.text }; }
		Assert.Equal(new[] { "OFF", "Up to S.RARE", "0.2" }, Shown());
		option.SlowModeButton();
		option.AutoSellButton();
		option.MoveSpeedButton();
		Assert.Equal(new[] { "ON", "Up to LEGEND", "0.3" }, Shown());
		Assert.Equal(new[] { 1, 5 }, new[] { PlayerPrefs.GetInt("SlowMode"), PlayerPrefs.GetInt("AutoSellFlg") });
		option.SlowModeButton();
		option.AutoSellButton();
		// Three more presses after 0.3 wrap the move speed round to 0.1, which is also saved.
		for (int i = 0; i < 3; i++) option.MoveSpeedButton();
		Assert.Equal(new[] { "OFF", "OFF", "0.1" }, Shown());
		Assert.Equal(new[] { 0, 0 }, new[] { PlayerPrefs.GetInt("SlowMode"), PlayerPrefs.GetInt("AutoSellFlg") });
		Assert.Equal(0.1f, PlayerPrefs.GetFloat("MoveSpeed"));
	}
}
