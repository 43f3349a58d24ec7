/*
 * Builds one text line per row of the item table with the item's name, its kind name in the chosen
 * language and how many saved items carry that ID.
 */
using UnityEngine;

public class ItemColectionWindowControoler : MonoBehaviour {

	public UILabel listLabel;

	//アイテム図鑑:名前、種類、所持数
	public void CallShopItemWindow(int tab){
		listLabel.text = string.Empty;
		for(int id = 0; id < ItemData.ItemDatas.GetLength(0); id++){
			int haveNum = 0;
			for(int i = 0; i < GlobalParam.maxHaveItemNum; i++){
				// The slot's key is checked before ItemIndexData is read, so empty slots up to
				// maxHaveItemNum are skipped and never parsed.
				if(PlayerPrefs.HasKey("ItemData" + i) && GetState.ItemIndexData(i)[0] == id){
					haveNum++;
				}
			}
			if(GlobalParam.langage == 0){
				listLabel.text += ItemData.ItemNameJp[id] + " " + ItemData.ItemKindNameJp[ItemData.ItemDatas[id, 16]] + " x" + haveNum + "\n";
			}else{
				listLabel.text += ItemData.ItemNameEn[id] + " " + ItemData.ItemKindNameEn[ItemData.ItemDatas[id, 16]] + " x" + haveNum + "\n";
			}
		}
	}
}
