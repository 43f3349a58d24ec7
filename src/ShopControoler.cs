using UnityEngine;

/// <summary>
/// Sells owned items and skills from the lists, then shows the list again without the sold card.
/// </summary>
public class ShopControoler : MonoBehaviour {

	public ItemWindowControoler itemWindow;
	public SkillListWindowControoler skillListWindow;

	public void ItemSell(int gold, int index){
		AddGold(gold);
		PlayerPrefs.DeleteKey("ItemData" + index);
		GlobalParam.itemHaveNum--;
		itemWindow.CallShopItemWindow(0, true, 2, false);
	}

	public void SkillSell(int gold, int index){
		AddGold(gold);
		PlayerPrefs.DeleteKey("SkillData" + index);
		GlobalParam.skillHaveNum--;
		skillListWindow.CallSkillListWindow(skillListWindow.tabType, -1, 0, 0, true);
	}

	void AddGold(int gold){
		GlobalParam.haveGold += gold;
		PlayerPrefs.SetString("HaveGold", GlobalParam.haveGold.ToString());
	}
}
