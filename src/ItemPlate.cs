/*
 * Fills one row of an item list from the int array that GetState.ItemIndexData returns, and reuses
 * that row as the list scrolls. InstancePlate loads the array into itemDatas and calls the helpers
 * that set the name, rarity, icon, stats, bonus text, type label and action button. ChoiceButton
 * and ProtectionButton later act on the type, itemPos, itemIndex and itemDatas it left behind. A
 * coroutine started by StartCorutin checks every upDateTime seconds whether the main camera
 * skipped the plate; past a y bound it moves the plate skipCount slots and calls InstancePlate for
 * the item now in that slot. PlayerPrefs holds each unit slot's equipped item and each item's
 * protection flag, which the display and both buttons read.
 */
using UnityEngine;
using System.Collections;

public class ItemPlate : MonoBehaviour {
	
	public UILabel itemNameLabel; //アイテム名用ラベル

	/// <summary>
	/// Item ID passed to GetState.ItemIndexData and used to build the "ProtectionItem" PlayerPrefs
	/// key; InstancePlate may replace it with the equipped item's ID.
	/// </summary>
	public int itemDataIndex; //アイテムのID

	public bool getFlg;

	public GameObject newMark;//New用スプライト
	
	public UILabel[] itemTextLabel; //アイテムの能力値表示ラベル
	
	public GameObject[] textObj; //アイテムの能力値用オブジェクト
	
	public GameObject BigText; //アイテムのボーナス用オブジェクト
	
	public UILabel typeLabel; //アイテムのタイプ名ラベル
	
	public UISprite itemIconFlame; //アイテムの背景
	
	/// <summary>
	/// Indexed by rarity (itemDatas[12]) and applied to the shine sprite, so it needs an entry for
	/// every rarity value that occurs.
	/// </summary>
	public Color[] FlameColor; //アイテムの背景のカラー
	
	public UISprite itemIcon; //アイテム画像
	
	public UILabel HaveNum; //所持数ラベル
	
	public UILabel descaveryLavel; //発見数ラベル
	
	public UnitDetealWindow unitDetealWindow;
	
	public GameObject buttonObj; //ボタンオブジェクト

	public UILabel buttonLabel; //ボタンのラベル

	public UILabel raretyLabel; //アイテムのレアリティ表示ラベル

	public UnityEngine.Color[] rarertyColor; //アイテムのレアリティカラー

	private UnityEngine.Color defaltButtonColor;

	public UnityEngine.Color noSaleColor;
	
	/// <summary>
	/// InstancePlate overrides the passed value whenever itemPos is not -1, choosing 3 or 0;
	/// ChoiceButton and ProtectionButton branch on the result.
	/// </summary>
	private int type; //表示タイプ 0:装備 1:閉じる 2:売却 3:外す 4:ボタン無し

	/// <summary>
	/// -1 means the plate is not tied to an equip slot; ProtectionButton only updates the sell
	/// button in that case.
	/// </summary>
	private int itemPos; //所属ポジション
	
	public Color[] textColor; //能力値表示のカラー
	
	/// <summary>
	/// [0] and [1] are the two stat colors; SetItemNum decides which one a value gets.
	/// </summary>
	public Color[] stateColor;//能力値表示のUP,DOWNカラー
	
	public GameObject itemRockMark; //ロック用アイコン

	public UISprite shaine;

	/// <summary>
	/// Shine size before any rarity scaling, read once so repeated InstancePlate calls scale from
	/// the same base.
	/// </summary>
	private int defoltSize;

	/// <summary>
	/// Set on the first InstancePlate call so the cached size and button color are captured only
	/// before this code changes them.
	/// </summary>
	private bool instanceFlg;

	private int unitIndex; //所属部隊インデックス

	/// <summary>
	/// Index into GetState.haveItemDataList; the recycling loop moves it along with posIndex.
	/// </summary>
	public int itemIndex; //アイテムの所持グローバルインデックス
	
	/// <summary>
	/// Slot number in the list; the plate sits plateMargin × posIndex below startPlate, e.g. slot 3
	/// is 1.3245 units down.
	/// </summary>
	public int posIndex; //ポジションインデックス

	public bool corectionFlg;
	
	public Color blackColor;

	/// <summary>
	/// True if the main camera drew the plate since the loop last cleared it.
	/// </summary>
	private bool _isRendered;

	private int[] itemDatas;

	public GameObject startPlate;

	/// <summary>
	/// Also used for the "-" shown for stats that are zero.
	/// </summary>
	public UnityEngine.Color noProtectColor;
	
	/// <summary>
	/// Also the color of the name, icon and type label on every plate.
	/// </summary>
	public UnityEngine.Color ProtectColor;
	
	/// <summary>
	/// Seconds between recycling checks.
	/// </summary>
	private float upDateTime = 0.02f;
	
	private float plateMargin = 0.4415f;
	
	/// <summary>
	/// Slots a plate jumps when recycled: 7 × 0.4415 = 3.0905 units.
	/// </summary>
	private int skipCount = 7;
	
	/// <summary>
	/// Unity calls this once per camera that will draw the renderer; only the main camera counts,
	/// so drawing by other cameras does not stop recycling.
	/// </summary>
	void OnWillRenderObject()
	{
		if (UnityEngine.Camera.current.tag == "MainCamera")
		{
			_isRendered = true;
		}
	}

	/// <summary>
	/// Runs forever once started, and only moves a plate that was not drawn by the main camera
	/// during the last interval.
	/// </summary>
	IEnumerator UpdateFanction()
	{
		while(true)
		{
			if (!_isRendered)
			{
				// Above y 1.6 the plate moves skipCount slots down to show a later item, if the
				// list has one.
				if (this.gameObject.transform.position.y >= 1.6f)
				{
					// In the equip view with the slot already holding an item, slot 0 shows the
					// equipped item rather than a list entry, so list indices trail slots by one
					// and itemIndex moves one less than posIndex.
					if (posIndex == 0 && PlayerPrefs.GetInt("UnitItem"+unitIndex + "_" + itemPos) != -1 && type != 2)
					{
						// The new index itemIndex + 6 must stay inside the list; e.g. with 10
						// items, itemIndex 3 moves to 9, but itemIndex 4 stays.
						if (itemIndex + skipCount <= GetState.haveItemDataList.Count)
						{
							itemIndex += (skipCount - 1);
							posIndex += skipCount;
							//全部の中央は3.4355 一つのプレートの大きさは0.4415
							this.gameObject.transform.position = new Vector3(startPlate.transform.position.x, startPlate.transform.position.y - (plateMargin * posIndex), startPlate.transform.position.z);
							itemDataIndex = GetState.haveItemDataList[itemIndex].itemIndex;
							InstancePlate(itemDataIndex,false,type, itemPos,unitIndex);
						}
					}
					else
					{
						// Requires the new index to stay inside the list; e.g. with 10 items,
						// itemIndex 2 moves to 9, but itemIndex 3 stays.
						if (itemIndex + skipCount < GetState.haveItemDataList.Count)
						{
							itemIndex += skipCount;
							posIndex += skipCount;
							//全部の中央は3.4355 一つのプレートの大きさは0.4415
							this.gameObject.transform.position = new Vector3(startPlate.transform.position.x, startPlate.transform.position.y - (plateMargin * posIndex), startPlate.transform.position.z);
							itemDataIndex = GetState.haveItemDataList[itemIndex].itemIndex;
							InstancePlate(itemDataIndex,false,type, itemPos,unitIndex);
						}
					}
				}
				else if (this.gameObject.transform.position.y < -1.76f)
				{
					// Below y -1.76 the plate moves skipCount slots up to show an earlier item, if
					// there is one.
					if (itemIndex - skipCount >= 0)
					{
						itemIndex -= skipCount;
						posIndex -= skipCount;
						//全部の中央は3.4355 一つのプレートの大きさは0.4415
						this.gameObject.transform.position = new Vector3(startPlate.transform.position.x, startPlate.transform.position.y - (plateMargin * posIndex), startPlate.transform.position.z);
						itemDataIndex = GetState.haveItemDataList[itemIndex].itemIndex;
						InstancePlate(itemDataIndex,false,type, itemPos,unitIndex);
					}
					else if (itemIndex - skipCount == -1 && posIndex == skipCount)
					{
						posIndex -= skipCount;
						itemIndex = 0;
						//全部の中央は3.4355 一つのプレートの大きさは0.4415
						this.gameObject.transform.position = new Vector3(startPlate.transform.position.x, startPlate.transform.position.y - (plateMargin * posIndex), startPlate.transform.position.z);
						InstancePlate(itemDataIndex,false,type, itemPos,unitIndex);
					}
				}
			}
			// Cleared each pass so the next check only sees renders from the coming interval;
			// otherwise a plate drawn once would never be recycled.
			_isRendered = false;
			yield return new WaitForSeconds(upDateTime);
		}		
	}

	/// <summary>
	/// Starts the loop by name, so StopCoroutine("UpdateFanction") can end it.
	/// </summary>
	void StartCorutin()
	{
		StartCoroutine("UpdateFanction");
	}
	
	public void InstancePlate(int ID, bool newFlg, int _type, int _itemPos, int _unitIndex) //アイテムプレートのインスタンスメソッド
	{
		itemDataIndex = ID; //アイテムIDセット
		
		type = _type; //どこで表示するかのタイプをセット
		
		itemPos = _itemPos; //アイテムがどこのポジションに装備されているかをセット
		
		unitIndex = _unitIndex; //部隊インデックスをセット
		
		// The first call must run before this method changes the shine size or the button's
		// default color, or the cached values would already be altered.
		if (!instanceFlg)
		{
			instanceFlg = true;
			
			defoltSize = shaine.height;

			defaltButtonColor = buttonObj.GetComponent<UIButton>().defaultColor;
		}

		// An equip-slot view ignores _type: slot 0 shows the equipped item with a remove button if
		// the slot holds one, and every other slot gets an equip button.
		if (itemPos != -1)
		{
			if (posIndex == 0)
			{
				if (PlayerPrefs.GetInt("UnitItem"+unitIndex + "_" + itemPos) != -1)
				{
					type = 3;
					itemDataIndex = PlayerPrefs.GetInt("UnitItem"+unitIndex + "_" + itemPos);
				}
				else
				{
					type = 0; //装備ボタン
				}
			}
			else
			{
				type = 0; //装備ボタン
			}
		}
		
		itemDatas = GetState.ItemIndexData( itemDataIndex ); //指定されたIDの詳細な情報を取得
				
		float plusSize = 0;
		
		if (itemRockMark != null)
		{
			if (PlayerPrefs.GetInt("ProtectionItem" + itemDataIndex) == 1)
			{
				itemRockMark.GetComponent<UISprite>().color = ProtectColor;
				itemRockMark.GetComponent<UIButton>().normalSprite = "lock_01";
			}
			else
			{
				itemRockMark.GetComponent<UISprite>().color = noProtectColor;
				itemRockMark.GetComponent<UIButton>().normalSprite = "unlock_01";
			}
		}//ここからレアリティに応じてシャインのサイズを設定 0:1倍 1:1.5倍 2:1.65倍 3:1.8倍 4:2倍 5:2.1倍
		
		// Shine scale by rarity; e.g. a base size of 40 at rarity 1 gives 60 × 60. Rarities above
		// 5 use 2.3.
		switch(itemDatas[12])
		{
		case 0:
			plusSize = 1;	
			break;
		case 1:
			plusSize = 1.5f;
			break;
		case 2:
			plusSize = 1.65f;
			break;
		case 3:
			plusSize = 1.8f;
			break;
		case 4:
			plusSize = 2f;
			break;
		case 5:
			plusSize = 2.1f;
			break;
		default:
			plusSize = 2.3f;
			break;	
		}
			
		shaine.color = FlameColor[itemDatas[12]]; //シャインの色を設定
		
		shaine.height = (int)(defoltSize * plusSize); //シャインの大きさを設定
		
		shaine.width = (int)(defoltSize * plusSize); //シャインの大きさを設定
		
		//ここからアイテムの名前を言語設定
		if (GlobalParam.langage == 0)
		{
			itemNameLabel.text = ItemData.ItemNameJp[itemDatas[ 0 ]];
		}
		else
		{
			itemNameLabel.text = ItemData.ItemNameEn[itemDatas[ 0 ]];
		}
		
		// Level is stored from zero, so a stored 2 shows "Lv.3" and 0 shows no level.
		if (itemDatas[15] > 0)
		{
			itemNameLabel.text = itemNameLabel.text + " Lv." + (itemDatas[15] + 1);
		}

		itemNameLabel.color = ProtectColor;

		//ここからアイテムのレアリティを表示
		
		ShowRearty();
		
		
		
		//ここから画像を載せる
		
		int imageID = ItemData.ItemDatas[itemDatas[0],0];
		
		itemIcon.spriteName = "items_" + imageID;

		itemIcon.color = ProtectColor;
		
		//ここまでアイテム画像を設定
		
		//アイテムの能力値を表示
		
		for (int i = 0; i < textObj.Length; i++) //ステータス表示のオブジェクト分ループ
		{
			// Shows one label per stat; stats are itemDatas[1] upward, and a zero stat gets "-"
			// instead of a number.
			textObj[i].SetActive(true);
			
			if (itemDatas[i + 1] != 0)
			{
				SetItemNum(i + 1);
			}
			else
			{
				itemTextLabel[i].text = "-";
				itemTextLabel[i].color = noProtectColor;
			}
		}
		
		//アイテムのボーナス効果を表示
		ShowBunasText();
		
		//アイテムのタイプを設定
		ShowItemType();
		
		//ボタンのテキストを設定し、条件分岐
		switch (type)
		{
		case 0:
			if (GlobalParam.langage == 0)
			{
				buttonLabel.text = "装備";
			}
			else
			{
				buttonLabel.text = "Equip";
			}
			
			break;
		case 1:
			buttonLabel.text =  "CLOSE";
			break;
		case 2:
			int saleGold = itemDatas[14];
			if (GlobalParam.langage == 0)
			{
				// The price comes from itemDatas[14]; the bracketed hex tag colors it and [-] ends
				// the color.
				buttonLabel.text = "売却\n[ffcc00]" + saleGold + "G[-]";
			}
			else
			{
				buttonLabel.text = "Sell\n[ffcc00]" + saleGold + "G[-]";
			}

			// Protected items cannot be sold, so the button is disabled and greyed out.
			if (PlayerPrefs.GetInt("ProtectionItem" + itemDataIndex) == 1)
			{
				this.buttonObj.GetComponent<UIButton>().enabled = false;
				this.buttonObj.GetComponent<UIButton>().defaultColor = noSaleColor;
				if (GlobalParam.langage == 0)
				{
					buttonObj.GetComponentInChildren<UILabel>().text = "売却不可";
				}
				else
				{
					buttonObj.GetComponentInChildren<UILabel>().text = "Not sold";
				}
			}
			else
			{
				// A reused plate may have been disabled for an earlier protected item, so the
				// cached default color is restored here.
				this.buttonObj.GetComponent<UIButton>().enabled = true;
				this.buttonObj.GetComponent<UIButton>().defaultColor = defaltButtonColor;
			}

			break;
			case 3:
			if (GlobalParam.langage == 0)
			{
				buttonLabel.text = "外す";
			}
			else
			{
				buttonLabel.text = "Remove";
			}
			break;
			case 4:
				//ボタン表示無し
				break;
			// Types outside 0–4 hide the button, and no other case here shows it again.
			default:
				this.buttonObj.SetActive(false);
				break;
		}
		
		//ここまで分岐
		
		//ここから新規獲得の場合 NEWを表示
		
		if (newFlg) //新規板
		{
			newMark.SetActive(true);
		}
		else
		{
			newMark.SetActive(false);
		}
	}
	
	/// <summary>
	/// Each action only runs with the expected number of open windows: 1 for equip and remove, 0
	/// for sell.
	/// </summary>
	public void ChoiceButton() //ボタンの定義
	{
		switch (type) {
		case 0:
			if (GlobalParam.WindowOpenCount == 1)
			{
				Debug.Log("set " + itemDataIndex + " + " + GetState.haveItemDataList[itemIndex].itemIndex);
				unitDetealWindow.OpenChangeItemWindow(itemIndex, itemPos);
				// Raising the count stops further equip taps until the window code lowers it
				// again.
				GlobalParam.WindowOpenCount++;
			}
			break;
		case 1:
			this.gameObject.SetActive(false);
			GlobalParam.WindowOpenFlg = false;
			break;
		case 2:
			if (GlobalParam.WindowOpenCount == 0)
			{
				// Sells the list entry at itemIndex for the itemDatas[14] price through the
				// ShopControoler on the object tagged "MainControoler".
				GameObject.FindWithTag("MainControoler").GetComponent<ShopControoler>().ItemSell(itemDatas[14], GetState.haveItemDataList[itemIndex].itemIndex);
			}
			break;
		case 3:
			if (GlobalParam.WindowOpenCount == 1)
			{
				unitDetealWindow.OutQuiteItem(itemPos, unitIndex);
			}
			break;
		}
	}
	
	/// <summary>
	/// Up to three bonuses are stored as code/value pairs at itemDatas[6]/[7], [8]/[9] and
	/// [10]/[11]; a code of -1 means the slot is empty.
	/// </summary>
	private void ShowBunasText()
	{
		bool bonesFlg = false;
		
		BigText.GetComponentInChildren<UILabel> ().text = string.Empty;
		
		for (int i = 0; i < 3; i++)
		{
			if (itemDatas[i*2 + 6] != -1)
			{
				switch (itemDatas[i*2 + 6])
				{
				case 0:
					if (GlobalParam.langage == 0)
					{
						BigText.GetComponentInChildren<UILabel> ().text += "火属性の力を[fff700]" + itemDatas[i*2 + 7] + "%[-]帯びる";
					}
					else
					{
						BigText.GetComponentInChildren<UILabel> ().text += "[fff700]+" + itemDatas[i*2 + 7] + "%[-] fire element.";
					}
					bonesFlg = true;
					break;
				case 1:
					if (GlobalParam.langage == 0)
					{
						BigText.GetComponentInChildren<UILabel> ().text += "光属性の力を[fff700]" + itemDatas[i*2 + 7] + "%[-]帯びる";
					}
					else
					{
						BigText.GetComponentInChildren<UILabel> ().text += "[fff700]+" + itemDatas[i*2 + 7] + "%[-] light element.";
					}
					bonesFlg = true;
					break;
				case 2:
					if (GlobalParam.langage == 0)
					{
						BigText.GetComponentInChildren<UILabel> ().text += "地属性の力を[fff700]" + itemDatas[i*2 + 7] + "%[-]帯びる";
					}
					else
					{
						BigText.GetComponentInChildren<UILabel> ().text += "[fff700]+" + itemDatas[i*2 + 7] + "%[-] earth element.";
					}
					bonesFlg = true;
					break;
				case 3:
					if (GlobalParam.langage == 0)
					{
						BigText.GetComponentInChildren<UILabel> ().text += "スキルチャージ速度[fff700]" + itemDatas[i*2 + 7] + "%[-]UP";
					}
					else
					{
						BigText.GetComponentInChildren<UILabel> ().text += "[fff700]+" + itemDatas[i*2 + 7] + "%[-] skill charging speed.";
					}
					bonesFlg = true;
					break;
				case 4:
					if (GlobalParam.langage == 0)
					{
						BigText.GetComponentInChildren<UILabel> ().text += "HPが3秒毎に[fff700]" + itemDatas[i*2 + 7] + "%[-]回復";
					}
					else
					{
						BigText.GetComponentInChildren<UILabel> ().text += "Restores [fff700]" + itemDatas[i*2 + 7] + "%[-] of HP every 3 seconds.";
					}
					bonesFlg = true;
					break;
				case 5:
					if (GlobalParam.langage == 0)
					{
						BigText.GetComponentInChildren<UILabel> ().text += "宝箱ドロップ率[fff700]" + itemDatas[i*2 + 7] + "%[-]UP";
					}
					else
					{
						BigText.GetComponentInChildren<UILabel> ().text += "[fff700]+" + itemDatas[i*2 + 7] + "%[-] treasure chest drop rate.";
					}
					bonesFlg = true;
					break;
				case 6:
					if (GlobalParam.langage == 0)
					{
						BigText.GetComponentInChildren<UILabel> ().text += "スキル威力[fff700]" + itemDatas[i*2 + 7] + "%[-]UP";
					}
					else
					{
						BigText.GetComponentInChildren<UILabel> ().text += "[fff700]+" + itemDatas[i*2 + 7] + "%[-] skill power.";
					}
					bonesFlg = true;
					break;
				case 7:
					if (GlobalParam.langage == 0)
					{
						BigText.GetComponentInChildren<UILabel> ().text += "獲得Gold[fff700]" + itemDatas[i*2 + 7] + "%[-]UP";
					}
					else
					{
						BigText.GetComponentInChildren<UILabel> ().text += "[fff700]+" + itemDatas[i*2 + 7] + "%[-] gold earned.";
					}
					bonesFlg = true;
					break;
				case 8:
					if (GlobalParam.langage == 0)
					{
						BigText.GetComponentInChildren<UILabel> ().text += "獲得トレジャーポイント[fff700]" + itemDatas[i*2 + 7] + "%[-]UP";
					}
					else
					{
						BigText.GetComponentInChildren<UILabel> ().text += "[fff700]+" + itemDatas[i*2 + 7] + "%[-] treasure points earned.";
					}
					bonesFlg = true;
					break;
				case 9:
					if (GlobalParam.langage == 0)
					{
						BigText.GetComponentInChildren<UILabel> ().text += "攻撃回数[fff700]" + itemDatas[i*2 + 7] + "回[-]増加";
					}
					else
					{
						BigText.GetComponentInChildren<UILabel> ().text += "Grants [fff700]" + itemDatas[i*2 + 7] + "[-] additional attack.";
					}
					bonesFlg = true;
					break;
				default:
					break;
				}
				
				// A line break follows the first and second filled slots, even when their code
				// matched no case and added no text.
				if (i != 2)
				{
					BigText.GetComponentInChildren<UILabel> ().text += "\n";
				}
			}
		}
		
		// bonesFlg is set only for codes 0–9, so if no known code appears, the whole text is
		// replaced by the "none" message.
		if (!bonesFlg)
		{ 
			if (GlobalParam.langage == 0)
			{
				BigText.GetComponentInChildren<UILabel> ().text = "特殊効果:なし";
			}
			else
			{
				BigText.GetComponentInChildren<UILabel> ().text = "Special effects: None";
			}
			
		}
	}
	
	/// <summary>
	/// statIndex is the stat's index into itemDatas; its label is itemTextLabel[statIndex-1]. Stat 3
	/// is stored in hundredths (150 shows "1.50"), stats 4 and 5 in tenths (25 shows "2.5"), and the
	/// rest as integers.
	/// </summary>
	private void SetItemNum(int statIndex)
	{
		switch (statIndex) {
		case 3:
			// Column 17 of the item's ItemData row selects the format; 0 prints values without a
			// "+" sign, anything else adds "+" to positive values.
			if (ItemData.ItemDatas[itemDatas[ 0 ], 17] == 0)
			{
				itemTextLabel[statIndex - 1].text = (itemDatas[statIndex] * 0.01f).ToString("f2");
				itemTextLabel[statIndex - 1].color = stateColor[ 0 ];
			}
			else
			{
				// With the sign format, stat 3 colors negatives with stateColor[0] and zero or
				// above with [1], e.g. -150 shows "-1.50"; stats 4 and 5 use [0] only for
				// positives.
				if (itemDatas[statIndex] < 0)
				{
					itemTextLabel[statIndex - 1].text = (itemDatas[statIndex] * 0.01f).ToString("f2");
					itemTextLabel[statIndex - 1].color = stateColor[ 0 ];
				}
				else
				{
					itemTextLabel[statIndex-1].text = "+" + (itemDatas[statIndex] * 0.01f).ToString("f2");
					itemTextLabel[statIndex - 1].color = stateColor[1];
				}
			}
			break;
		case 4:
			if (ItemData.ItemDatas[itemDatas[ 0 ], 17] == 0)
			{
				itemTextLabel[statIndex - 1].text = (itemDatas[statIndex] * 0.1f).ToString("f1");
				if (itemDatas[statIndex] > 0)
				{
					itemTextLabel[statIndex - 1].color = stateColor[ 0 ];
				}
				else
				{
					itemTextLabel[statIndex - 1].color = stateColor[ 1 ];
				}
			}
			else
			{
				// e.g. 25 shows "+2.5" in stateColor[0], and -25 shows "-2.5" in stateColor[1].
				if (itemDatas[statIndex] > 0)
				{
					itemTextLabel[statIndex-1].text = "+" + (itemDatas[statIndex] * 0.1f).ToString("f1");
					itemTextLabel[statIndex - 1].color = stateColor[0];
				}
				else
				{
					itemTextLabel[statIndex - 1].text = (itemDatas[statIndex] * 0.1f).ToString("f1");
					itemTextLabel[statIndex - 1].color = stateColor[1];
				}
			}
			break;
		case 5:
			if (ItemData.ItemDatas[itemDatas[ 0 ], 17] == 0)
			{
				itemTextLabel[statIndex - 1].text = (itemDatas[statIndex] * 0.1f).ToString("f1");
				if (itemDatas[statIndex] > 0)
				{
					itemTextLabel[statIndex - 1].color = stateColor[ 0 ];
				}
				else
				{
					itemTextLabel[statIndex - 1].color = stateColor[ 1 ];
				}
			}
			else
			{
				if (itemDatas[statIndex] > 0)
				{	
					itemTextLabel[statIndex-1].text = "+" + (itemDatas[statIndex] * 0.1f).ToString("f1");
					itemTextLabel[statIndex - 1].color = stateColor[0];
				} else {
					itemTextLabel[statIndex - 1].text = (itemDatas[statIndex] * 0.1f).ToString("f1");
					itemTextLabel[statIndex - 1].color = stateColor[1];
				}
				
			}
			break;
		default:
			// Other stats print as integers: positive values get stateColor[0], zero or negative
			// values stateColor[1].
			itemTextLabel[statIndex - 1].text = itemDatas[statIndex].ToString();
			if (itemDatas[statIndex] > 0)
			{
				itemTextLabel[statIndex - 1].color = stateColor[ 0 ];
			}
			else
			{
				itemTextLabel[statIndex - 1].color = stateColor[ 1 ];
			}
			break;
		}
	}
	
	private void ShowItemType()
	{
		typeLabel.color = ProtectColor;
		if (GlobalParam.langage == 0)
		{
			// Column 16 of the item's ItemData row indexes the kind-name table for the current
			// language.
			typeLabel.text = ItemData.ItemKindNameJp[ItemData.ItemDatas[itemDatas[ 0 ], 16]];
		}
		else
		{
			typeLabel.text = ItemData.ItemKindNameEn[ItemData.ItemDatas[itemDatas[ 0 ], 16]];
		}
	}
	
	private void ShowRearty()
	{
		// Rarity values outside 0–5 leave the label text and color as the previous item set them.
		switch (itemDatas[12])
		{
		case 0:
			raretyLabel.text = "COMMON";
			raretyLabel.color = rarertyColor[0];
			break;
		case 1:
			raretyLabel.text = "UNCOMMON";
			raretyLabel.color = rarertyColor[1];
			break;
		case 2:
			raretyLabel.text = "RARE";
			raretyLabel.color = rarertyColor[2];
			break;
		case 3:
			raretyLabel.text = "S.RARE";
			raretyLabel.color = rarertyColor[3];
			break;
		case 4:
			raretyLabel.text = "LEGEND";
			raretyLabel.color = rarertyColor[4];
			break;
		case 5:
			raretyLabel.text = "UNIQUE";
			raretyLabel.color = rarertyColor[5];
			break;
		}
	}

	/// <summary>
	/// Toggles protection: 1 under the key means protected, and unprotecting deletes the key so the
	/// read returns 0. In a sell list not tied to a slot, it also re-enables or disables the sell
	/// button to match.
	/// </summary>
	public void ProtectionButton()
	{
		if (PlayerPrefs.GetInt("ProtectionItem" + itemDataIndex) == 1)
		{
			PlayerPrefs.DeleteKey("ProtectionItem" + itemDataIndex);
			itemRockMark.GetComponent<UISprite>().color = noProtectColor;
			itemRockMark.GetComponent<UIButton>().normalSprite = "unlock_01";
			if (type == 2 && itemPos == -1)
			{
				if (GlobalParam.langage == 0)
				{
					this.buttonLabel.text = "売却\n[ffcc00]" + itemDatas[14] + "G[-]";
				}
				else
				{
					this.buttonLabel.text = "Sell\n[ffcc00]" + itemDatas[14] + "G[-]";
				}
				this.buttonObj.GetComponent<UIButton>().enabled = true;
				this.buttonObj.GetComponent<UIButton>().defaultColor = defaltButtonColor;
			}
		}
		else
		{
			PlayerPrefs.SetInt("ProtectionItem" + itemDataIndex, 1);
			itemRockMark.GetComponent<UISprite>().color = ProtectColor;
			itemRockMark.GetComponent<UIButton>().normalSprite = "lock_01";
			if (type == 2 && itemPos == -1 && PlayerPrefs.GetInt("ProtectionItem" + itemDataIndex) == 1)
			{
				this.buttonObj.GetComponent<UIButton>().enabled = false;
				this.buttonObj.GetComponent<UIButton>().defaultColor = noSaleColor;
				if (GlobalParam.langage == 0)
				{
					buttonObj.GetComponentInChildren<UILabel>().text = "売却不可";
				}
				else
				{
					buttonObj.GetComponentInChildren<UILabel>().text = "Not sold";
				}
			}
		}
	}
}
