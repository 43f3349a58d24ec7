/*
 * Checks the save layer without building a scene: ItemDataGenerate writes numbered item and skill
 * records to PlayerPrefs and returns their indexes, and GetState reads them back as int arrays and
 * builds the owned lists, leaving out what is equipped. GetUnitParam and GetPlayerStatsu sum the
 * equipped slots into stats and GlobalParam, SkillDataList supplies comparers, and GetDoropItem
 * draws drops from the Random state that GameTest seeds with 1.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class SaveDataTests : GameTest {

	[Fact]
	public void GeneratedRecordsReadBackWithRarityAndRoundsApplied() {
		// The bow's first six fields and its tail are fixed, while fields 6 and 8 are random draws
		// from 0 to 9; the record with arguments 6 and 5 fills fields 6, 8 and 10.
		int bow = ItemDataGenerate.ItemGenerate(1, 3, 240);
		int[] item = GetState.ItemIndexData(bow);
		Assert.Equal(new[] { 1, 0, 36, 70, 64, 52 }, item.Take(6));
		Assert.InRange(item[6], 0, 9);
		Assert.InRange(item[8], 0, 9);
		Assert.Equal(-1, item[10]);
		Assert.Equal(new[] { 3, 1, 302, 2 }, item.Skip(12));
		int[] unique = GetState.ItemIndexData(ItemDataGenerate.ItemGenerate(6, 5, 0));
		Assert.DoesNotContain(-1, new[] { unique[6], unique[8], unique[10] });
		Assert.Equal(2, unique[13]);

		int homing = ItemDataGenerate.SkillGenerate(5, 2, 120);
		Assert.Equal(new[] { 5, 28, 0, 63, 0, 0, 2, 3, 119, 1 }, GetState.SkillIndexData(homing));
		// Each record generated is also added to the owned list, in the order made.
		Assert.Equal(new[] { bow, 1 }, GetState.haveItemDataList.Select(i => i.itemIndex));
		Assert.Equal(homing, GetState.HaveSkillDataList.Single().skillIndex);
	}

	[Fact]
	public void FirstSaveAndListsLeaveOutWhatIsEquipped() {
		GetState.GameDataInstance();
		Assert.Equal("0", PlayerPrefs.GetString("HaveGold"));
		Assert.Equal(-1, PlayerPrefs.GetInt("skill0_2"));
		Assert.Equal(-1, PlayerPrefs.GetInt("UnitItem0_1"));
		Assert.Equal(0, GetState.ItemIndexData(PlayerPrefs.GetInt("UnitItem0_0"))[0]);

		int armor = ItemDataGenerate.ItemGenerate(4, 0, 0);
		int bow = ItemDataGenerate.ItemGenerate(1, 0, 0);
		// -1 lists items of every kind; 0 and 1 keep only the bow or only the armor.
		GetState.GetItemData(-1);
		Assert.Equal(new[] { armor, bow }, GetState.haveItemDataList.Select(i => i.itemIndex));
		GetState.GetItemData(0);
		Assert.Equal(new[] { bow }, GetState.haveItemDataList.Select(i => i.itemIndex));
		GetState.GetItemData(1);
		Assert.Equal(new[] { armor }, GetState.haveItemDataList.Select(i => i.itemIndex));
		// Once the armor is equipped, the full list leaves it out.
		PlayerPrefs.SetInt("UnitItem0_1", armor);
		GetState.GetItemData(-1);
		Assert.Equal(new[] { bow }, GetState.haveItemDataList.Select(i => i.itemIndex));

		for (int i = 0; i < 3; i++) ItemDataGenerate.SkillGenerate(i, 0, 0);
		// Saving index 1 in a skill slot leaves that skill out of the owned skill list.
		PlayerPrefs.SetInt("skill0_1", 1);
		GetState.GetSkillData(0);
		Assert.Equal(new[] { 0, 2 }, GetState.HaveSkillDataList.Select(s => s.skillIndex));
	}

	[Fact]
	public void UnitParamSumsTheSlotsAndSwapsTheOneAsked() {
		GetState.GameDataInstance();
		ItemDataGenerate.ItemGenerate(4, 0, 0);
		ItemDataGenerate.ItemGenerate(1, 0, 0);
		// With no item swapped in, the result is the equipped starter's values; the later calls
		// give different sums, e.g. 58 in place of 30 in the second value once the armor is
		// counted.
		Assert.Equal(new[] { 0, 30, 10, 50, 40, 35 }, GetState.GetUnitParam(false, -1, -1, 0, true, 0, 0));
		GetState.GetItemData(1);
		Assert.Equal(new[] { 1, 58, 10, 50, 38, 35 }, GetState.GetUnitParam(true, 1, 0, 1, true, 0, 0));
		GetState.GetItemData(0);
		Assert.Equal(new[] { 0, 30, 14, 70, 60, 50 }, GetState.GetUnitParam(true, 0, 0, 0, true, 0, 0));
	}

	[Fact]
	public void PlayerStatsSumTheItemsAndTheirBonuses() {
		PlayerPrefs.SetString("ItemData0", "0,5,10,50,40,35,0,7,9,1,-1,0,1,1,10,0");
		PlayerPrefs.SetString("ItemData1", "4,20,0,-5,-2,5,0,3,6,4,-1,0,2,2,30,0");
		PlayerPrefs.SetInt("UnitItem0_0", 0);
		PlayerPrefs.SetInt("UnitItem0_1", 1);
		PlayerPrefs.SetInt("unitLevel0", 2);
		PlayerPrefs.SetString("HaveGold", "1234");
		// The heal value is set beforehand to show that reading the stats resets it to 0.
		GlobalParam.healStatsu = 9;
		GetState.GetPlayerStatsu();
		Assert.Equal(1234, GlobalParam.haveGold);
		// Current HP starts equal to the new maximum of 73.
		Assert.Equal(73, GlobalParam.PlayerMaxHP);
		Assert.Equal(73, GlobalParam.PlayerNowHP);
		Assert.Equal(10, GlobalParam.PlayerATK);
		Assert.Equal(0, GlobalParam.PlayerShotBaseID);
		Assert.Equal(0.45f, GlobalParam.PlayerShotTime, 4);
		Assert.Equal(3.8f, GlobalParam.PlayerShotSpeed, 4);
		Assert.Equal(4f, GlobalParam.PlayerShotDistance, 4);
		Assert.Equal(10, GlobalParam.elementPow1);
		Assert.Equal(4, GlobalParam.skillPowerPlus);
		Assert.Equal(0, GlobalParam.healStatsu);
		Assert.Equal(2, GlobalParam.PlayerShotNum);
	}

	[Fact]
	public void NewRecordTakesTheFirstFreeIndex() {
		// After the middle record of three is deleted, the next record takes index 1, the lowest
		// free one, and the one after that takes 3.
		for (int i = 0; i < 3; i++) ItemDataGenerate.ItemGenerate(0, 0, 0);
		PlayerPrefs.DeleteKey("ItemData1");
		Assert.Equal(1, ItemDataGenerate.ItemGenerate(0, 0, 0));
		Assert.Equal(3, ItemDataGenerate.ItemGenerate(0, 0, 0));
	}

	[Fact]
	public void SkillSortOrders() {
		// The null entry checks how each comparer places a missing record; the list is sorted in
		// place, so each sort starts from the previous order.
		List<SkillDataList> list = new List<SkillDataList> {
			new SkillDataList(3, 0, 1, 4, 10), null, new SkillDataList(1, 1, 3, 0, 30), new SkillDataList(2, 2, 2, 2, 20)
		};
		int?[] Sorted(System.Comparison<SkillDataList> c) { list.Sort(c); return list.Select(s => s?.ID).ToArray(); }
		// Every descending order puts null last and every ascending order puts it first.
		Assert.Equal(new int?[] { 1, 2, 3, null }, Sorted(SkillDataList.CompareLevelDesc));
		Assert.Equal(new int?[] { null, 3, 2, 1 }, Sorted(SkillDataList.CompareLevelAsc));
		Assert.Equal(new int?[] { 3, 2, 1, null }, Sorted(SkillDataList.CompareReartyDesc));
		Assert.Equal(new int?[] { null, 1, 2, 3 }, Sorted(SkillDataList.CompareRertyAsc));
		Assert.Equal(new int?[] { 1, 2, 3, null }, Sorted(SkillDataList.CompareGetTimeDesc));
		Assert.Equal(new int?[] { null, 1, 2, 3 }, Sorted(SkillDataList.CompareIDAsc));
	}

	[Fact]
	public void DropsFollowTheBoxAndTheArea() {
		HashSet<int> early = new HashSet<int>(), gold = new HashSet<int>(), brownRarity = new HashSet<int>(), goldRarity = new HashSet<int>();
		// With the Random seed fixed by the constructor, 500 draws give the same sets each run.
		for (int i = 0; i < 500; i++) {
			early.Add(GetDoropItem.GetDropItemID(2, 0));
			gold.Add(GetDoropItem.GetDropItemID(2, 3));
			brownRarity.Add(GetDoropItem.GetItemRearty(0));
			goldRarity.Add(GetDoropItem.GetItemRearty(2));
			Assert.InRange(GetDoropItem.GetDropSkillID(0, 0), 0, 7);
		}
		// Drawing with 2 and 0 yields only IDs 0, 1 and 4, while 2 and 3 yields seven different
		// IDs.
		Assert.Equal(new[] { 0, 1, 4 }, early.OrderBy(x => x));
		Assert.Equal(7, gold.Count);
		Assert.DoesNotContain(6, Enumerable.Range(0, 300).Select(i => GetDoropItem.GetDropItemID(1, 3)));
		// Argument 0 gives rarities 0 to 4 and argument 2 gives rarities 1 to 5.
		Assert.Equal(new[] { 0, 1, 2, 3, 4 }, brownRarity.OrderBy(x => x));
		Assert.Equal(new[] { 1, 2, 3, 4, 5 }, goldRarity.OrderBy(x => x));
	}
}
