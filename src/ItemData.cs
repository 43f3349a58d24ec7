using UnityEngine;

/// <summary>
/// Item table, read as ItemDatas[id, column]. Columns: 0 icon number, 1 HP, 2 attack, 3 shot interval
/// in hundredths of a second, 4 shot speed and 5 shot reach in tenths, 6 first area where it drops,
/// 7 drop weight, 8 to 13 unused, 14 unique (always rarity 5), 15 base sell price, 16 kind, 17 worn
/// in slot 1 (stats shown signed), 18 the RaoundData row.
/// </summary>
public class ItemData : MonoBehaviour {

	public static int[,] ItemDatas = new int[,]{
		{0,0,10,50,40,35,0,30,0,0,0,0,0,0,0,10,0,0,0},
		{1,0,14,70,60,50,0,20,0,0,0,0,0,0,0,15,1,0,0},
		{2,0,22,90,35,30,1,15,0,0,0,0,0,0,0,25,2,0,0},
		{3,0,18,80,30,45,1,15,0,0,0,0,0,0,0,30,3,0,0},
		{4,20,0,0,-2,0,0,20,0,0,0,0,0,0,0,12,4,1,1},
		{5,0,4,-5,0,5,2,10,0,0,0,0,0,0,0,20,5,1,1},
		{6,10,40,40,50,40,3,2,0,0,0,0,0,0,1,100,0,0,0}
	};

	public static string[] ItemNameJp = {
		"ナイフ",
		"ロングボウ",
		"バトルアックス",
		"ファイアスタッフ",
		"レザーアーマー",
		"パワーリング",
		"伝説の短剣"
	};

	public static string[] ItemNameEn = {
		"Knife",
		"Long Bow",
		"Battle Axe",
		"Fire Staff",
		"Leather Armor",
		"Power Ring",
		"Legendary Dagger"
	};

	//column 16の種類名
	public static string[] ItemKindNameJp = {"ナイフ", "弓", "斧", "杖", "鎧", "指輪"};
	public static string[] ItemKindNameEn = {"Knife", "Bow", "Axe", "Staff", "Armor", "Ring"};

	/// <summary>
	/// What each full round adds: 0 HP, 1 attack, 2 shot speed, 3 shot reach (each only to a stat the
	/// item has), 4 sell price.
	/// </summary>
	public static int[,] RaoundData = new int[,]{
		{0,6,2,1,20},
		{15,2,0,0,15}
	};
}
