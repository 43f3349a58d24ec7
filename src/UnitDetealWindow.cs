/*
 * InstanceDetealPlate records which unit is shown, reloads owned items and that unit's skills
 * through GetState, and fills the labels from PlayerPrefs keys. The open buttons only act when no
 * list or alert is open. Equipping or removing an item writes the slot key and runs Reflesh, which
 * closes the list and redraws everything.
 */
using UnityEngine;

/// <summary>
/// The team window: the unit's level and parameters, its two item slots and three skill slots.
/// </summary>
public class UnitDetealWindow : MonoBehaviour {

	public UILabel levelLabel;
	//HP、攻撃力、攻撃間隔、弾速、射程
	public UILabel[] paramLabel;
	public UILabel[] itemLabel;
	public UILabel[] skillLabel;
	public GameObject itemWindow;
	public GameObject skillListWindow;
	public QuiteCheckWindowControoler quiteCheckWindow;

	int unitID;
	int unitIndex;

	public void ShowStatsu(){
		int[] param = GetState.GetUnitParam(false, -1, -1, PlayerPrefs.GetInt("unitLevel" + unitID), true, unitID, 0);
		// param[0] is the zero-based level.
		levelLabel.text = "Lv." + (param[0] + 1);
		paramLabel[0].text = param[1].ToString();
		paramLabel[1].text = param[2].ToString();
		// The interval is stored in hundredths (50 shows "0.50"); speed and reach are stored in
		// tenths (40 shows "4.0").
		paramLabel[2].text = (param[3] / 100f).ToString("f2");
		paramLabel[3].text = (param[4] / 10f).ToString("f1");
		paramLabel[4].text = (param[5] / 10f).ToString("f1");
	}

	public void InstanceDetealPlate(int _unitID, int _pos, int _unitIndex){
		unitID = _unitID;
		unitIndex = _unitIndex;
		GetState.GetItemData(-1);
		GetState.GetSkillData(unitIndex);
		ShowStatsu();
		for(int i = 0; i < itemLabel.Length; i++){
			// PlayerPrefs returns 0 for a key never written, so only an explicit -1 shows as
			// empty. Item slots are keyed by unitID, while skill slots below are keyed by
			// unitIndex.
			int itemIndex = PlayerPrefs.GetInt("UnitItem" + unitID + "_" + i);
			itemLabel[i].text = itemIndex == -1 ? "-" : ItemName(GetState.ItemIndexData(itemIndex)[0]);
		}
		for(int i = 0; i < skillLabel.Length; i++){
			int skillIndex = PlayerPrefs.GetInt("skill" + unitIndex + "_" + i);
			int skillID = skillIndex == -1 ? -1 : GetState.SkillIndexData(skillIndex)[0];
			skillLabel[i].text = skillID == -1 ? "-" : (GlobalParam.langage == 0 ? SkillData.SkillNameJp[skillID] : SkillData.SkillNameEn[skillID]);
		}
	}

	string ItemName(int id){
		return GlobalParam.langage == 0 ? ItemData.ItemNameJp[id] : ItemData.ItemNameEn[id];
	}

	//スロットの装備リストを開く
	public void OpenItemWindow(int slot){
		// CallShopItemWindow sets WindowOpenCount to 1 for equip lists, so a second list cannot
		// open until Reflesh resets it.
		if(GlobalParam.WindowOpenCount == 0 && !GlobalParam.WindowOpenFlg){
			itemWindow.SetActive(true);
			itemWindow.GetComponent<ItemWindowControoler>().CallShopItemWindow(slot, false, 0, false);
		}
	}

	public void OpenSkillWindow(int slot){
		if(GlobalParam.WindowOpenCount == 0 && !GlobalParam.WindowOpenFlg){
			skillListWindow.SetActive(true);
			skillListWindow.GetComponent<SkillListWindowControoler>().CallSkillListWindow(0, slot, unitID, unitIndex, false);
		}
	}

	public void OpenChangeItemWindow(int itemIndex, int itemPos){
		quiteCheckWindow.gameObject.SetActive(true);
		quiteCheckWindow.WindowOpen(unitID, itemIndex, itemPos, 0);
	}

	public void SetQuiteItem(int itemIndex, int itemPos, int pos){
		PlayerPrefs.SetInt("UnitItem" + unitID + "_" + itemPos, itemIndex);
		Reflesh();
	}

	public void OutQuiteItem(int itemPos, int unitIndex){
		PlayerPrefs.SetInt("UnitItem" + unitIndex + "_" + itemPos, -1);
		Reflesh();
	}

	//リストを閉じてプレイヤーを読み直す
	void Reflesh(){
		// The plates are destroyed before the window is hidden, and the count is reset so the open
		// buttons work again.
		itemWindow.SendMessage("DellListPlate");
		itemWindow.SetActive(false);
		GlobalParam.WindowOpenCount = 0;
		// Player stats are reloaded first so the redraw shows the new equipment.
		GetState.GetPlayerStatsu();
		InstanceDetealPlate(unitID, 0, unitIndex);
	}

	public void CloseButton(){
		if(GlobalParam.WindowOpenCount == 0 && !GlobalParam.WindowOpenFlg){
			gameObject.SetActive(false);
			GlobalParam.MainWindowOpenFlg = false;
		}
	}
}
