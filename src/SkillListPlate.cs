/*
 * One row of a scrolling skill list, used for choosing a skill for one of a unit's three slots or,
 * when sellFlg is set, for selling skills. InstancePlate fills the row from
 * GetState.SkillIndexData and PlayerPrefs, where "skill{unit}_{slot}" holds the equipped skill
 * index or -1 for empty and "ProtectionSkill{index}" set to 1 marks a locked skill. DisideButton
 * then sells, equips, removes or closes, depending on the mode the row was filled in. Rows are
 * reused: UpdateFanction moves a row that has left the view six rows on and refills it from
 * GetState.HaveSkillDataList.
 */
using UnityEngine;
using System.Collections;

public class SkillListPlate : MonoBehaviour
{

	public UILabel itemNameLabel;

	public UILabel skillTextLabel;

	public UISprite itemIcon;

	public UILabel costLabel;

	public SkillListWindowControoler skillListWindowControoler;

	public UIButton buttonObj;

	public UILabel buttonText;

	public Color[] buttonColor;

	int skillPos;

	int skillID;

	int unitIndex;

	bool quiteFlg = false;

	/// <summary>
	/// Position in GetState.HaveSkillDataList, used for equipping and the duplicate check;
	/// dataIndex is the skill index actually displayed.
	/// </summary>
	public int itemIndex;

	/// <summary>
	/// Row number: the row sits at the start plate's y minus plateMargin times posIndex, and row 0
	/// shows the equipped skill when the slot is filled.
	/// </summary>
	public int posIndex;

	int dataIndex;

	public GameObject startPlate;

	public GameObject itemRockMark;

	public UISprite shaine;

	public Color[] FlameColor;

	bool instanceFlg;

	float defoltSize;

	Color defaltButtonColor;

	int sellGold;

	public bool sellFlg;

	float upDateTime = 0.02f;

	float plateMargin = 0.437f;
	/// <summary>
	/// Rows moved per recycle step; a row at posIndex 2 moves to 8.
	/// </summary>
	int skipCount = 6;
	/// <summary>
	/// Set when the main camera draws this row and cleared on every UpdateFanction tick.
	/// </summary>
	bool _isRendered;

	public Color noProtectColor;

	public Color ProtectColor;

	public Color noSaleColor;
	public UILabel raretyLabel;

	/// <summary>
	/// Sets dataIndex, sellGold and quiteFlg, which DisideButton and ProtectionButton read;
	/// quiteFlg is reset first so a reused row does not keep its previous entry's state.
	/// </summary>
	public void InstancePlate (int _dataIndex, int _skillPos, int _unitIndex)
	{
		skillPos = _skillPos;
		unitIndex = _unitIndex;
		dataIndex = _dataIndex;
		quiteFlg = false;

		//初期設定
		if (!instanceFlg) {
			// The button's original colour is cached only once, because later calls overwrite
			// defaultColor.
			instanceFlg = true;
			defoltSize = shaine.height;
			defaltButtonColor = buttonObj.defaultColor;
		}



		//中身をセット
		if (!sellFlg) {
			// Outside sell mode, row 0 of a filled slot ignores the passed index and shows the
			// equipped skill instead.
			if (skillPos != -1 && posIndex == 0 && PlayerPrefs.GetInt ("skill" + unitIndex + "_" + skillPos) != -1) {
				dataIndex = PlayerPrefs.GetInt ("skill" + unitIndex + "_" + skillPos);
			}

		}
		// Elements used: [0] type ID, [1] and [2] the description values, [3] cost in tenths of a
		// second (25 shows as 2.5), [6] rarity, [8] sell price and [9] a zero-based level shown
		// plus one.
		int[] parameter = GetState.SkillIndexData (dataIndex);
		skillID = parameter [0];
		sellGold = parameter [8];

		itemIcon.spriteName = "skill_Icon_" + parameter [0];
		if (GlobalParam.langage == 0) {
			itemNameLabel.text = SkillData.SkillNameJp [skillID] + " Lv." + (parameter [9]+1);
			skillTextLabel.text = SkillDetealWindow.SkillTextShowJP (parameter [0], parameter [1], parameter [2]);
			costLabel.text = (parameter [3] / 10f).ToString ("f1") + "秒";
		} else {
			itemNameLabel.text = SkillData.SkillNameEn [skillID] + " Lv." + (parameter [9]+1);
			skillTextLabel.text = SkillDetealWindow.SkillTextShowEn (parameter [0], parameter [1], parameter [2]);
			costLabel.text = (parameter [3] / 10f).ToString ("f1") + "sec.";
		}

		//錠マークの設定
		if (itemRockMark != null) {
			if (PlayerPrefs.GetInt ("ProtectionSkill" + dataIndex) == 1) {
				//保護されていたらロック
				itemRockMark.GetComponent<UISprite>().color = ProtectColor;
				itemRockMark.GetComponent<UIButton>().normalSprite = "lock_01";
			} else {
				//保護されていなかったらアンロック
				itemRockMark.GetComponent<UISprite>().color = noProtectColor;
				itemRockMark.GetComponent<UIButton>().normalSprite = "unlock_01";
			}
		}

		// Rarity indexes FlameColor, so it needs an entry for each rarity from 0 to 5.
		shaine.color = FlameColor [parameter [6]];

		//買い取りフラグが立ってたら
		if (sellFlg) {
			if (GlobalParam.langage == 0) {
				buttonText.text = "売却  [ffcc00]" + sellGold + "G[-]";
			} else {
				buttonText.text = "Sell  [ffcc00]" + sellGold + "G[-]";
			}

			//保護されていたら売却できないようにする
			if (PlayerPrefs.GetInt ("ProtectionSkill" + dataIndex) == 1) {
				// A locked skill in sell mode gets a disabled button in noSaleColor.
				buttonObj.enabled = false;
				buttonObj.defaultColor = noSaleColor;
				if (GlobalParam.langage == 0) {
					buttonText.text = "売却不可";
				} else {
					buttonText.text = "Not sold";
				}
					
			} else {
				buttonObj.enabled = true;
				buttonObj.defaultColor = defaltButtonColor;
			}
				

		} else {
			// skillPos -1 means the list is only for viewing, so the button just closes it.
			if (skillPos != -1) {
				//装着されているかどうか判断
				if (posIndex == 0 && PlayerPrefs.GetInt ("skill" + unitIndex + "_" + skillPos) != -1) {
					quiteFlg = true;
				}

				if (GlobalParam.langage == 0) {
					if (quiteFlg) {
						buttonText.text = "外す";
					} else {
						buttonText.text = "装備";
					}
				} else {
					if (quiteFlg) {
						buttonText.text = "Remove";
					} else {
						buttonText.text = "Equip";
					}
				}
			} else {
				buttonText.text = "CLOSE";
			}
			buttonObj.enabled = true;
			buttonObj.defaultColor = buttonColor [0];
			buttonText.color = buttonColor [1];
		}

		ShowRearty (parameter [6]);
	}



	/// <summary>
	/// Sales go through ShopControoler only while GlobalParam.WindowOpenCount is 0, so any other
	/// counted open window blocks them.
	/// </summary>
	public void DisideButton ()
	{
		if (sellFlg) {
			if (GlobalParam.WindowOpenCount == 0) {
				//スキルを売却
				GameObject.FindWithTag ("MainControoler").GetComponent<ShopControoler> ().SkillSell (sellGold,dataIndex);
			}
		} else {
			//閉じるボタンなら
			if (skillPos == -1) {
				gameObject.SetActive (false);
				GlobalParam.WindowOpenFlg = false;
				return;
			}

			if (!quiteFlg) {
				//装備
				if (CheckSkillQuite ()) {

					// GlobalParam.skillHaveNum drops by one only when an empty slot is filled and
					// rises by one on removal; replacing a filled slot leaves it unchanged.
					if (PlayerPrefs.GetInt ("skill" + unitIndex + "_" + skillPos) == -1) {
						GlobalParam.skillHaveNum--;
					}

					// Stores the skillIndex of the list entry at itemIndex, not dataIndex.
					PlayerPrefs.SetInt ("skill" + unitIndex + "_" + skillPos, GetState.HaveSkillDataList [itemIndex].skillIndex);

					skillListWindowControoler.soundController.SoundPlay (9);
					//ステータス表示を更新
					skillListWindowControoler.SkillReflesh ();
					//このリスト欄番を閉じる
					skillListWindowControoler.CloseSkillList ();
				} else {
					// Reached when another slot of the same unit already holds this skill type.
					skillListWindowControoler.ShowArrart ();
				}
			} else {
				//はずす

				PlayerPrefs.SetInt ("skill" + unitIndex + "_" + skillPos, -1);

				GetState.GetSkillData (0);
				skillListWindowControoler.soundController.SoundPlay (9);
				//ステータス表示を更新
				skillListWindowControoler.SkillReflesh ();
				//このリスト欄番を閉じる
				skillListWindowControoler.CloseSkillList ();
				GlobalParam.skillHaveNum++;
			}
		}
	}
	//スキルの被り判定
	private bool CheckSkillQuite ()
	{
		// Compares type IDs across the unit's other two slots and ignores empty ones; the target
		// slot is skipped, so replacing a skill with another of the same type is allowed.
		bool canAddSkill = true;
		//指定された部分以外のスキルを見る
		for (int i = 0; i < 3; i++) {
			//設定している部分以外かつ空いていない
			if (skillPos != i && PlayerPrefs.GetInt ("skill" + unitIndex + "_" + i) != -1) {
				//装着させようとしてるスキルの種類IDと現在存在するスキルの種類IDが同じか調べる
				int[] equippedParameter = GetState.SkillIndexData (PlayerPrefs.GetInt ("skill" + unitIndex + "_" + i));
				if (GetState.HaveSkillDataList [itemIndex].ID == equippedParameter [0]) {
					canAddSkill = false;
					break;
				}
			}
		}
		return canAddSkill;
	}

	private void OnWillRenderObject ()
	{
		// Only the camera tagged MainCamera counts, so other cameras drawing the row do not stop
		// it from being recycled.
		if (Camera.current.tag == "MainCamera") {
			_isRendered = true;
		}
	}

	void StartCorutin ()
	{
		// Starts the coroutine 0.01 s later through Invoke, and the coroutine is started by name.
		Invoke ("StartCorutinGo", 0.01f);

	}

	void StartCorutinGo ()
	{
		
		StartCoroutine ("UpdateFanction");
	}

	IEnumerator UpdateFanction ()
	{
		// Every 0.02 s, a row not drawn since the last tick is recycled if it is above y 1.6 or
		// below y -1.8; the flag is then cleared for the next tick.
		while (true) {
			if (!_isRendered) {
				if (gameObject.transform.position.y >= 1.6f) {
					
		
					// When row 0 holds the equipped skill, later rows show entry row minus one, so
					// moving down six rows advances itemIndex by five: row 0 becomes row 6 showing
					// entry 5.
					if (skillPos != -1 && posIndex == 0 && PlayerPrefs.GetInt ("skill" + unitIndex + "_" + skillPos) != -1) {
						if (itemIndex + skipCount <= GetState.HaveSkillDataList.Count) {
							itemIndex += skipCount - 1;
							posIndex += skipCount;
							gameObject.transform.position = new Vector3 (startPlate.transform.position.x, startPlate.transform.position.y - plateMargin * posIndex, startPlate.transform.position.z);
							InstancePlate (GetState.HaveSkillDataList [itemIndex].skillIndex, skillPos, unitIndex);
						}

					} else {
						// The move is skipped when the entry six ahead would be past the end of
						// the list.
						if (itemIndex + skipCount < GetState.HaveSkillDataList.Count) {
							itemIndex += skipCount;
							posIndex += skipCount;
							//生成位置を変更
							gameObject.transform.position = new Vector3 (startPlate.transform.position.x, startPlate.transform.position.y - plateMargin * posIndex, startPlate.transform.position.z);
							//中身のカードパラメータを更新
							InstancePlate (GetState.HaveSkillDataList [itemIndex].skillIndex, skillPos, unitIndex);
							
						}
					}
				} else if (gameObject.transform.position.y < -1.8f && itemIndex <= GetState.HaveSkillDataList.Count) {
					if (itemIndex - skipCount >= 0) {
						itemIndex -= skipCount;
						posIndex -= skipCount;
						//生成位置を変更
						gameObject.transform.position = new Vector3 (startPlate.transform.position.x, startPlate.transform.position.y - plateMargin * posIndex, startPlate.transform.position.z);
						//中身のカードパラメータを更新
						skillID = GetState.HaveSkillDataList [itemIndex].ID;
						InstancePlate (GetState.HaveSkillDataList [itemIndex].skillIndex, skillPos, unitIndex);
						
					} else if(itemIndex - skipCount == -1 && posIndex == skipCount){
						// Undoes that offset: row 6 showing entry 5 returns to row 0, where
						// InstancePlate shows the equipped skill again.
						posIndex -= skipCount;
						itemIndex = 0;
						//生成位置を変更
						gameObject.transform.position = new Vector3 (startPlate.transform.position.x, startPlate.transform.position.y - plateMargin * posIndex, startPlate.transform.position.z);
						//中身のカードパラメータを更新
						InstancePlate (GetState.HaveSkillDataList [itemIndex].skillIndex, skillPos, unitIndex);
					}
				}
			}
			_isRendered = false;
			yield return new WaitForSeconds (upDateTime);
		}

	}

	//ロックボタンの処理
	public void ProtectionButton ()
	{
		// Unlocking deletes the key instead of writing 0, and in sell mode restores the price text
		// and the enabled button.
		if (PlayerPrefs.GetInt ("ProtectionSkill" + dataIndex) == 1) {
			//保護解除
			PlayerPrefs.DeleteKey ("ProtectionSkill" + dataIndex);
			itemRockMark.GetComponent<UISprite>().color = noProtectColor;
			itemRockMark.GetComponent<UIButton>().normalSprite = "unlock_01";
			if (sellFlg) {
				if (GlobalParam.langage == 0) {
					buttonText.text = "売却  [ffcc00]" + sellGold + "G[-]";
				} else {
					buttonText.text = "Sell  [ffcc00]" + sellGold + "G[-]";
				}
				buttonObj.enabled = true;
				buttonObj.defaultColor = defaltButtonColor;
			}
		} else {
			//保護
			PlayerPrefs.SetInt ("ProtectionSkill" + dataIndex, 1);
			itemRockMark.GetComponent<UISprite>().color = ProtectColor;
			itemRockMark.GetComponent<UIButton>().normalSprite = "lock_01";

			//保護されたら売却できないようにする
			if (sellFlg && PlayerPrefs.GetInt ("ProtectionSkill" + dataIndex) == 1) {
				// The lock was written just above, so in sell mode this branch always disables
				// selling.
				buttonObj.enabled = false;
				buttonObj.defaultColor = noSaleColor;
				if (GlobalParam.langage == 0) {
					buttonText.text = "売却不可";
				} else {
					buttonText.text = "Not sold";
				}
			}
		}
	}

	/// <summary>
	/// Values outside 0 to 5 leave the label's text and colour unchanged.
	/// </summary>
	private void ShowRearty(int rearty){

		switch(rearty){
		case 0:
			raretyLabel.text = "COMMON";
			raretyLabel.color = FlameColor[0];
			break;
		case 1:
			raretyLabel.text = "UNCOMMON";
			raretyLabel.color = FlameColor[1];
			break;
		case 2:
			raretyLabel.text = "RARE";
			raretyLabel.color = FlameColor[2];
			break;
		case 3:
			raretyLabel.text = "S.RARE";
			raretyLabel.color = FlameColor[3];
			break;
		case 4:
			raretyLabel.text = "LEGEND";
			raretyLabel.color = FlameColor[4];
			break;
		case 5:
			raretyLabel.text = "UNIQUE";
			raretyLabel.color = FlameColor[5];
			break;
		}
	}
}
