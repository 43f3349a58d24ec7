using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Reads the save: owned items ("ItemData"+index) and skills ("SkillData"+index) are records of
/// comma-separated numbers; unit 0, the player, keeps its equipped item indices under
/// "UnitItem0_"+slot (slot 0 the weapon, slot 1 worn) and its skills under "skill0_"+slot, -1 empty.
/// </summary>
public class GetState : MonoBehaviour {

	public static List<ItemDataList> haveItemDataList = new List<ItemDataList>();
	public static List<SkillDataList> HaveSkillDataList = new List<SkillDataList>();

	/// <summary>
	/// 0 item ID, 1 to 5 stats, 6 to 11 three bonus pairs (kind or -1, value), 12 rarity, 13 the
	/// order obtained, 14 sell price, 15 level from 0.
	/// </summary>
	public static int[] ItemIndexData(int index){
		return System.Array.ConvertAll(PlayerPrefs.GetString("ItemData" + index).Split(','), int.Parse);
	}

	/// <summary>
	/// 0 ID, 1 power, 2 seconds, 3 charge time in tenths of a second, 4 is 1 when the shot follows
	/// the player, 5 unused, 6 rarity, 7 the order obtained, 8 sell price, 9 level from 0.
	/// </summary>
	public static int[] SkillIndexData(int index){
		return System.Array.ConvertAll(PlayerPrefs.GetString("SkillData" + index).Split(','), int.Parse);
	}

	//装備していない所持アイテム、slotが-1なら全部、それ以外はそのスロットに合うものだけ
	public static void GetItemData(int slot){
		haveItemDataList.Clear();
		for(int i = 0; i < GlobalParam.maxHaveItemNum; i++){
			if(PlayerPrefs.HasKey("ItemData" + i) && PlayerPrefs.GetInt("UnitItem0_0") != i && PlayerPrefs.GetInt("UnitItem0_1") != i){
				int id = ItemIndexData(i)[0];
				if(slot == -1 || ItemData.ItemDatas[id, 17] == slot){
					haveItemDataList.Add(new ItemDataList(id, i));
				}
			}
		}
	}

	//そのユニットに装備していない所持スキル
	public static void GetSkillData(int unit){
		HaveSkillDataList.Clear();
		for(int i = 0; i < GlobalParam.maxHaveSkillNum; i++){
			if(PlayerPrefs.HasKey("SkillData" + i) && PlayerPrefs.GetInt("skill" + unit + "_0") != i
				&& PlayerPrefs.GetInt("skill" + unit + "_1") != i && PlayerPrefs.GetInt("skill" + unit + "_2") != i){
				int[] data = SkillIndexData(i);
				HaveSkillDataList.Add(new SkillDataList(data[0], i, data[9], data[6], data[7]));
			}
		}
	}

	//初回起動時のデータ
	public static void GameDataInstance(){
		PlayerPrefs.SetString("HaveGold", "0");
		PlayerPrefs.SetInt("unitLevel0", 0);
		for(int i = 0; i < 3; i++){
			PlayerPrefs.SetInt("skill0_" + i, -1);
		}
		PlayerPrefs.SetInt("UnitItem0_0", ItemDataGenerate.ItemGenerate(0, 0, 0));
		PlayerPrefs.SetInt("UnitItem0_1", -1);
	}

	/// <summary>
	/// Loads the player into GlobalParam: gold, HP, attack, the weapon's shot in seconds and units,
	/// and the ten fields that the equipped items' bonus kinds 0 to 9 feed.
	/// </summary>
	public static void GetPlayerStatsu(){
		long.TryParse(PlayerPrefs.GetString("HaveGold"), out GlobalParam.haveGold);
		int[] param = GetUnitParam(false, -1, -1, PlayerPrefs.GetInt("unitLevel0"), true, 0, 0);
		GlobalParam.PlayerMaxHP = param[1];
		GlobalParam.PlayerNowHP = param[1];
		GlobalParam.PlayerATK = param[2];
		GlobalParam.PlayerShotTime = param[3] / 100f;
		GlobalParam.PlayerShotSpeed = param[4] / 10f;
		GlobalParam.PlayerShotDistance = param[5] / 10f;

		int[] bunas = new int[10];
		for(int slot = 0; slot < 2; slot++){
			int index = PlayerPrefs.GetInt("UnitItem0_" + slot);
			if(index != -1){
				int[] item = ItemIndexData(index);
				if(slot == 0){
					GlobalParam.PlayerShotBaseID = item[0];
				}
				for(int i = 6; i < 12; i += 2){
					if(item[i] != -1){
						bunas[item[i]] += item[i + 1];
					}
				}
			}
		}
		GlobalParam.elementPow1 = bunas[0];
		GlobalParam.elementPow2 = bunas[1];
		GlobalParam.elementPow3 = bunas[2];
		GlobalParam.skillChargePlus = bunas[3];
		GlobalParam.healStatsu = bunas[4];
		GlobalParam.dropParPlus = bunas[5];
		GlobalParam.skillPowerPlus = bunas[6];
		GlobalParam.addGoldBunas = bunas[7];
		GlobalParam.torejyarPoibtPlus = bunas[8];
		GlobalParam.PlayerShotNum = 1 + bunas[9];
	}

	/// <summary>
	/// 0 the level, 1 HP, 2 to 5 the equipped items' stats summed in ItemPlate's units. With
	/// changeFlg, haveItemDataList[itemIndex] stands in slot itemPos.
	/// </summary>
	public static int[] GetUnitParam(bool changeFlg, int itemPos, int itemIndex, int unitLevel, bool playerFlg, int unitID, int pos){
		int[] param = new int[6];
		param[0] = unitLevel;
		param[1] = UnitData.UnitDatas[unitLevel, 1];
		for(int slot = 0; slot < 2; slot++){
			int index = PlayerPrefs.GetInt("UnitItem" + unitID + "_" + slot);
			if(changeFlg && slot == itemPos){
				index = haveItemDataList[itemIndex].itemIndex;
			}
			if(index != -1){
				int[] item = ItemIndexData(index);
				for(int i = 1; i < 6; i++){
					param[i] += item[i];
				}
			}
		}
		return param;
	}
}
