using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// What an opened box gives; boxRarity 0 brown, 1 blue, 2 gold.
/// </summary>
public class GetDoropItem : MonoBehaviour {

	//箱ごとのレアリティ0～5の確率(%)
	static int[,] reartyPar = new int[,]{
		{50,30,14,5,1,0},
		{20,35,25,13,6,1},
		{0,15,30,30,18,7}
	};

	public static int GetItemRearty(int boxRarity){
		int rand = Random.Range(0, 100);
		for(int i = 0; i < 5; i++){
			rand -= reartyPar[boxRarity, i];
			if(rand < 0){
				return i;
			}
		}
		return 5;
	}

	/// <summary>
	/// Items whose first area (column 6) is reached, weighted by column 7; unique items come from
	/// gold boxes only.
	/// </summary>
	public static int GetDropItemID(int boxRarity, int area){
		List<DropItemDataList> dropList = new List<DropItemDataList>();
		int total = 0;
		for(int i = 0; i < ItemData.ItemDatas.GetLength(0); i++){
			if(ItemData.ItemDatas[i, 6] <= area && (ItemData.ItemDatas[i, 14] == 0 || boxRarity == 2)){
				dropList.Add(new DropItemDataList(i, ItemData.ItemDatas[i, 7]));
				total += ItemData.ItemDatas[i, 7];
			}
		}
		int rand = Random.Range(0, total);
		foreach(DropItemDataList item in dropList){
			rand -= item.Par;
			if(rand < 0){
				return item.ID;
			}
		}
		return dropList[0].ID;
	}

	public static int GetDropSkillID(int boxRarity, int area){
		return Random.Range(0, SkillData.SkillNameJp.Length);
	}
}
