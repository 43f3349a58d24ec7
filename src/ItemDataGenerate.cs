/*
 * Builds the saved record of a new item or skill. It copies base values from the tables, scales
 * them by rarity and round, rolls bonus pairs for items and stamps an acquisition number. It then
 * writes the comma-joined record under the first free PlayerPrefs key and adds an entry to
 * GetState's owned list. The returned index is the key suffix for later reads and deletes.
 */
using UnityEngine;

/// <summary>
/// Makes owned items and skills from the tables: values rise with rarity and with the rounds played
/// (startMissionID / GlobalParam.maxMissonNum, also the record's level), and the sell price is the
/// one TorejyarBoxSprite pays when it sells at once.
/// </summary>
public class ItemDataGenerate : MonoBehaviour {

	public static int ItemGenerate(int id, int rearty, int startMissionID){
		// Integer division, so for example startMissionID 25 with maxMissonNum 10 gives round 2.
		int raound = startMissionID / GlobalParam.maxMissonNum;
		int row = ItemData.ItemDatas[id, 18];
		int[] data = new int[16];
		data[0] = id;
		for(int i = 1; i < 6; i++){
			data[i] = ItemData.ItemDatas[id, i];
		}
		//HPと攻撃力はレアリティで上がる
		for(int i = 1; i < 3; i++){
			if(data[i] > 0){
				// i - 1 maps HP to column 0 and attack to column 1. For example, a Knife (attack
				// 10) at rarity 3, round 2: 10 + 30/4 (7) + 6*2 = 29. A stat of 0 stays 0.
				data[i] += data[i] * rearty / 4 + ItemData.RaoundData[row, i - 1] * raound;
			}
		}
		for(int i = 4; i < 6; i++){
			if(data[i] != 0){
				// i - 2 maps shot speed to column 2 and reach to column 3. Any nonzero stat,
				// negative ones included, gets the round bonus, while shot interval (data[3])
				// keeps its base value.
				data[i] += ItemData.RaoundData[row, i - 2] * raound;
			}
		}
		//ボーナスはレアリティで数が増える
		int bunasNum = (rearty + 1) / 2;
		for(int i = 0; i < 3; i++){
			if(i < bunasNum){
				data[i * 2 + 6] = Random.Range(0, 10);
				// Random.Range's upper bound is excluded, so kind 9 always gets 1 and the others
				// get 1 to 3 plus twice the rarity.
				data[i * 2 + 7] = data[i * 2 + 6] == 9 ? 1 : Random.Range(1, 4) + rearty * 2;
			}else{
				data[i * 2 + 6] = -1;
			}
		}
		data[12] = rearty;
		data[13] = NextOrder();
		int price = ItemData.ItemDatas[id, 15] + ItemData.RaoundData[row, 4] * raound;
		// For example, a Knife at round 2 gives 10 + 20*2 = 50, and at rarity 3 that becomes 50 +
		// (int)(450/2f) = 275.
		data[14] = price + (int)((price * rearty * rearty) / 2f);
		data[15] = raound;

		int index = 0;
		// Takes the lowest free index, so keys freed by selling are reused.
		while(PlayerPrefs.HasKey("ItemData" + index)){
			index++;
		}
		PlayerPrefs.SetString("ItemData" + index, string.Join(",", data));
		GetState.haveItemDataList.Add(new ItemDataList(id, index));
		return index;
	}

	public static int SkillGenerate(int id, int rearty, int startMissionID){
		int raound = startMissionID / GlobalParam.maxMissonNum;
		int[] data = new int[10];
		data[0] = id;
		data[1] = SkillData.SkillRaoundDatas[id, 0] + SkillData.SkillRaoundDatas[id, 3] * raound;
		// For example, Heal at round 1 gives 30 + 10 = 40, and at rarity 3 that becomes 40 + 120/5
		// = 64.
		data[1] += data[1] * rearty / 5;
		data[2] = SkillData.SkillRaoundDatas[id, 1];
		//レアリティが高いほどチャージが早い
		data[3] = SkillData.SkillRaoundDatas[id, 2] - SkillData.SkillRaoundDatas[id, 2] * rearty / 20;
		data[4] = SkillData.SkillRaoundDatas[id, 5];
		data[6] = rearty;
		data[7] = NextOrder();
		int price = 20 + SkillData.SkillRaoundDatas[id, 4] * raound;
		price += (int)((price * rearty * rearty) / 2f);
		// Adds a further 13.5%, truncated.
		data[8] = price + (int)(price * 0.135f);
		data[9] = raound;

		int index = 0;
		while(PlayerPrefs.HasKey("SkillData" + index)){
			index++;
		}
		PlayerPrefs.SetString("SkillData" + index, string.Join(",", data));
		GetState.HaveSkillDataList.Add(new SkillDataList(id, index, data[9], rearty, data[7]));
		return index;
	}

	//入手順の番号
	static int NextOrder(){
		// Reads the saved counter rather than the static one, so numbering continues across
		// sessions.
		GlobalParam.getItemCount = PlayerPrefs.GetInt("getItemCount") + 1;
		PlayerPrefs.SetInt("getItemCount", GlobalParam.getItemCount);
		return GlobalParam.getItemCount;
	}
}
