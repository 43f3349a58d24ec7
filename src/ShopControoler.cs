using UnityEngine;

/// <summary>
/// Sells owned items and skills from the lists, then shows the list again without the sold card;
/// a count brought under its shown limit clears its over flag. Opens and closes the skill shop.
/// </summary>
public class ShopControoler : MonoBehaviour {

	public ItemWindowControoler itemWindow;
	public SkillListWindowControoler skillListWindow;

	public void ItemSell(int gold, int index){
		AddGold(gold);
		PlayerPrefs.DeleteKey("ItemData" + index);
		GlobalParam.itemHaveNum--;
		if(GlobalParam.itemHaveNum < GlobalParam.maxHaveItemNumShow){
			GlobalParam.ItemOverFlg = false;
		}
		itemWindow.CallShopItemWindow(0, true, 2, false);
	}

	public void SkillSell(int gold, int index){
		AddGold(gold);
		PlayerPrefs.DeleteKey("SkillData" + index);
		GlobalParam.skillHaveNum--;
		if(GlobalParam.skillHaveNum < GlobalParam.maxHaveSkillNumShow){
			GlobalParam.SkillOverFlg = false;
		}
		skillListWindow.CallSkillListWindow(skillListWindow.tabType, -1, 0, 0, true);
	}

	//スキル売却ウィンドウ
	public void OpenSellSkillWindow(){
		if(!GlobalParam.MainWindowOpenFlg){
			GlobalParam.MainWindowOpenFlg = true;
			skillListWindow.gameObject.SetActive(true);
			skillListWindow.CallSkillListWindow(0, -1, 0, 0, true);
		}
	}

	public void CloseSellSkillWindow(){
		if(!GlobalParam.WindowOpenFlg){
			skillListWindow.gameObject.SetActive(false);
			GlobalParam.MainWindowOpenFlg = false;
		}
	}

	void AddGold(int gold){
		GlobalParam.haveGold += gold;
		PlayerPrefs.SetString("HaveGold", GlobalParam.haveGold.ToString());
	}
}
