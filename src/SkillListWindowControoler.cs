/*
 * Builds the scrolling list of skill plates for one unit's skill slot or for the shop, using the
 * held-skill list in GetState. CallSkillListWindow stores the unit, slot and shop mode, then
 * clears old plates, sorts the list and creates new plates. SortButton moves to the next of six
 * sort orders and rebuilds. In unit mode the skill stored in PlayerPrefs for the unit and slot
 * gets the top plate, with held skills below it. The shop lists only held skills, under its own
 * grid and start plate, and each plate gets a back-reference to this controller.
 */
using UnityEngine;

/// <summary>
/// スキルに戻るボタン時破棄
/// unitWindowから呼ばれる
/// </summary>

public class SkillListWindowControoler : MonoBehaviour
{
	
	/// メンバー変数

	public GameObject generatePlate;
	public GameObject gridObj;
	public GameObject gridObj2;
	public GameObject unitDetealWindow;
	public GameObject startPlate;
	public GameObject shopStartPlate;
	public GameObject noSkillLabel;
	public SoundController soundController;

	/// <summary>
	/// Grid position saved on the first unit-mode build, or by GetDefaltPos, and put back on each
	/// later build so the grid returns to its starting place.
	/// </summary>
	private Vector3 defaltVec;

	private bool instanceFlg;

	private bool showMode;
	private int skillPos;
	private int unitIndex;
	private bool shopFlg;
	
	public UILabel haveSkillNum;
	public Color overColor;
	/// <summary>
	/// Makes sure the label's original colour is saved only once, before overColor can ever replace
	/// it.
	/// </summary>
	private bool numColorFlg;
	private Color defaltNumColor;
	/// <summary>
	/// Vertical world-space gap between plates: plate n sits at the start plate's y minus n*margin,
	/// so the third plate (n=2) is 1.12 lower.
	/// </summary>
	public float margin = 0.56f;
	
	public int tabType;
	public GameObject sortButton;
	public UIButton[] tab;
	public UILabel[] tabText;
	public Color[] color;
	
	private int unitID;
	/// <summary>
	/// Picks the sort order in DoSkillSort, from 0 to 5; it is kept between openings of the window.
	/// </summary>
	private int sortNum;
	public UILabel sortText;
	public UILabel shopSortText;
	
	public void GetDefaltPos(){
		defaltVec = gridObj.transform.position;
	}
	
	
	#region インスタンシエートからプレートに値つめ

	//インスタンシエートメソッド
	private void generateSkillPlate()
	{
		int lockedNum = 0;
		int placeNum = 0;
		// Reset to zero before any plate is created on each rebuild.
		GlobalParam.allSellGold=0;
		
		//ロックされているスキルをまずはじめに生成
		//ロックされているスキルはショップでは表示しない
		if(!shopFlg){
			//ロックされているかチェック
			if(PlayerPrefs.GetInt("skill"+unitIndex+"_"+skillPos)!=-1){
				GameObject objInstance=(GameObject)Instantiate(generatePlate);
				objInstance.transform.parent = gridObj.transform;
				objInstance.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
				
				Vector3 pos = new Vector3(startPlate.transform.position.x,
										startPlate.transform.position.y-placeNum*margin,
										startPlate.transform.position.z);
				objInstance.transform.position = pos;
				objInstance.GetComponent<SkillListPlate>().itemIndex =0;
				objInstance.GetComponent<SkillListPlate>().posIndex =0;
				objInstance.GetComponent<SkillListPlate>().startPlate = startPlate;
				
				objInstance.GetComponent<SkillListPlate>().skillListWindowControoler=this;
				objInstance.GetComponent<SkillListPlate>().InstancePlate(PlayerPrefs.GetInt("skill"+unitIndex+"_"+skillPos),
																		skillPos,
																		unitIndex);
				objInstance.SendMessage("StartCorutin");
				
				lockedNum++;
			}
			
			//フローティングテキストが再生されないように
			if(!instanceFlg){
				defaltVec = gridObj.transform.position;
				instanceFlg=true;
			}else{
				gridObj.transform.position = defaltVec;
			}
		}
		
		
		
		for(int i=0;i<GetState.HaveSkillDataList.Count;i++){
			GameObject objInstance=(GameObject)Instantiate(generatePlate);
			if(shopFlg){
				objInstance.transform.parent = gridObj2.transform;
			}else{
				objInstance.transform.parent = gridObj.transform;
			}
			
			objInstance.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
			
			// lockedNum pushes held plates down one row when the slot plate exists, so they do not
			// overlap it.
			Vector3 pos = new Vector3(startPlate.transform.position.x,
									startPlate.transform.position.y-(placeNum+lockedNum)*margin,
									startPlate.transform.position.z);
			
			if(shopFlg){
				pos = new Vector3(shopStartPlate.transform.position.x,
									shopStartPlate.transform.position.y-(placeNum+lockedNum)*margin,
									shopStartPlate.transform.position.z);
				objInstance.GetComponent<SkillListPlate>().startPlate = shopStartPlate;
			}else{
				objInstance.GetComponent<SkillListPlate>().startPlate = startPlate;
			}
			
			objInstance.transform.position = pos;
			
			objInstance.GetComponent<SkillListPlate>().sellFlg = shopFlg;
			objInstance.GetComponent<SkillListPlate>().itemIndex = placeNum;
			objInstance.GetComponent<SkillListPlate>().posIndex = (placeNum+lockedNum);
			objInstance.GetComponent<SkillListPlate>().InstancePlate(GetState.HaveSkillDataList[i].skillIndex,
																	skillPos,
																	unitIndex);

			objInstance.GetComponent<SkillListPlate>().skillListWindowControoler=this;
			
			objInstance.SendMessage("StartCorutin");
			
			
			
			placeNum++;
			// Limits the list to six plates: with no slot plate the loop stops when placeNum
			// reaches 6, and with a slot plate it stops at 5, giving 5+1.
			if(placeNum>(5-lockedNum)) break;
			
		}
		//スキルを1個も持っていない時にラベルを表示
		if(!shopFlg){
			// The empty label is only used in unit mode, and only when neither a slot plate nor a
			// held plate was created.
			if(placeNum==0 && lockedNum==0){
				noSkillLabel.SetActive(true);
			}else{
				noSkillLabel.SetActive(false);
			}
		}
		
		haveSkillNum.text = GlobalParam.skillHaveNum+" / "+GlobalParam.maxHaveSkillNumShow;
		
		if(!numColorFlg){
			numColorFlg = true;
			defaltNumColor = haveSkillNum.color;
		}
		// The count turns overColor once held skills reach or pass the maximum shown, and goes
		// back to the saved colour otherwise.
		if(GlobalParam.skillHaveNum >= GlobalParam.maxHaveSkillNumShow){
			haveSkillNum.color = overColor;
		}else{
			haveSkillNum.color = defaltNumColor;
		}
	}
	
	#endregion
	
	/// <summary>
	/// The selected tab gets color[0] with text color[2], and the others get color[1] and color[3].
	/// So color needs at least four entries, and tabText needs as many as tab.
	/// </summary>
	void TabViwe(int tabNum){
		for(int i=0;i<tab.Length;i++){
			if(i == tabNum){
				tab[i].defaultColor = color[0];
				tabText[i].color = color[2];
			}else{
				tab[i].defaultColor = color[1];
				tabText[i].color = color[3];
			}
		}
	}
	
	/// <summary>
	/// The fields are set before DellListPlate runs because it uses the new shopFlg to decide which
	/// grid to clear. Sorting must finish before generateSkillPlate reads the list.
	/// </summary>
	public void CallSkillListWindow(int tabNum,int _skillPos,int _unitID,int _unitIndex,bool _shopFlg){
		unitID = _unitID;
		skillPos = _skillPos;
		unitIndex = _unitIndex;
		shopFlg = _shopFlg;
		
		DellListPlate();
		
		DoSkillSort();
		
		generateSkillPlate();
	}
	
	public void SortButton(){
		sortNum++;
		// Wraps after the last order, so 5 goes to 6 and is reset to 0.
		if(sortNum>5)sortNum=0;
		
		DoSkillSort();
		
		DellListPlate();
		
		generateSkillPlate();
		
		soundController.SoundPlay(0);
		
	}
	
	void DoSkillSort(){
		// Sorting and the sort label change only while WindowOpenCount is at most 1; otherwise the
		// list keeps its current order. Each case reloads the list with GetSkillData(0) and then
		// sorts it in place, and generateSkillPlate reads that sorted list.
		if(GlobalParam.WindowOpenCount<=1){
			switch(sortNum){
				case 0:
					if(!shopFlg){
						if(GlobalParam.langage == 0){
							sortText.text= "レベル:\n高い";
						}else{
							sortText.text= "Level:\nHigh";
						}
					}else{
						if(GlobalParam.langage == 0){
							shopSortText.text= "レベル:\n高い";
						}else{
							shopSortText.text= "Level:\nHigh";
						}
					}
					GetState.GetSkillData(0);
					GetState.HaveSkillDataList.Sort(SkillDataList.CompareLevelDesc);
					break;
				case 1:
					if(!shopFlg){
						if(GlobalParam.langage == 0){
							sortText.text= "レベル:\n低い";
						}else{
							sortText.text= "Level:\nLow";
						}
					}else{
						if(GlobalParam.langage == 0){
							shopSortText.text= "レベル:\n低い";
						}else{
							shopSortText.text= "Level:\nLow";
						}
					}
					GetState.GetSkillData(0);
					GetState.HaveSkillDataList.Sort(SkillDataList.CompareLevelAsc);
					break;
				case 2:
					if(!shopFlg){
						if(GlobalParam.langage == 0){
							sortText.text= "レアリティ:\n高い";
						}else{
							sortText.text= "Rarity:\nHigh";
						}
					}else{
						if(GlobalParam.langage == 0){
							shopSortText.text= "レアリティ:\n高い";
						}else{
							shopSortText.text= "Rarity:\nHigh";
						}
					}
					GetState.GetSkillData(0);
					GetState.HaveSkillDataList.Sort(SkillDataList.CompareReartyDesc);
					break;
				case 3:
					if(!shopFlg){
						if(GlobalParam.langage == 0){
							sortText.text= "レアリティ:\n低い";
						}else{
							sortText.text= "Rarity:\nLow";
						}
					}else{
						if(GlobalParam.langage == 0){
							shopSortText.text= "レアリティ:\n低い";
						}else{
							shopSortText.text= "Rarity:\nLow";
						}
					}
					GetState.GetSkillData(0);
					GetState.HaveSkillDataList.Sort(SkillDataList.CompareRertyAsc);
					break;
				case 4:
					if(!shopFlg){
						if(GlobalParam.langage == 0){
							sortText.text= "入手順";
						}else{
							sortText.text= "Order obtained";
						}
					}else{
						if(GlobalParam.langage == 0){
							shopSortText.text= "入手順";
						}else{
							shopSortText.text= "Order obtained";
						}
					}
					GetState.GetSkillData(0);
					GetState.HaveSkillDataList.Sort(SkillDataList.CompareGetTimeDesc);
					break;
				case 5:
					if(!shopFlg){
						if(GlobalParam.langage == 0){
							sortText.text= "種類別";
						}else{
							sortText.text= "Type";
						}
					}else{
						if(GlobalParam.langage == 0){
							shopSortText.text= "種類別";
						}else{
							shopSortText.text= "Type";
						}
					}
					GetState.GetSkillData(0);
					GetState.HaveSkillDataList.Sort(SkillDataList.CompareIDAsc);
					break;
				default:
					break;
			}
		}
	}
	
	//リストメソッド
	void DellListPlate(){
		// The template plates named StartItemPlate and StartPlate sit inside the grids and are
		// skipped, so later builds still have their start position.
		if(shopFlg){
			SkillListPlate[] skillListPlate = gridObj2.GetComponentsInChildren<SkillListPlate>();
			
			foreach(SkillListPlate item in skillListPlate){
				if(item.gameObject.name != "StartItemPlate")
					GameObject.Destroy(item.gameObject);
			}
		}else{
			SkillListPlate[] skillListPlate = gridObj.GetComponentsInChildren<SkillListPlate>();
			
			foreach(SkillListPlate item in skillListPlate){
				if(item.gameObject.name != "StartPlate")
					GameObject.Destroy(item.gameObject);
			}
		}
	}

	public void CloseSkillList(){
		// Clears the shared window-open flag before the list is hidden.
		GlobalParam.WindowOpenFlg = false;
		gameObject.SetActive(false);
	}
	
	public void SkillReflesh(){
		unitDetealWindow.SetActive(true);
		// Shows the detail window again for the unit whose ID and index were stored by
		// CallSkillListWindow.
		unitDetealWindow.GetComponent<UnitDetealWindow>().InstanceDetealPlate(unitID,0,unitIndex);
	}
	
	public ArratWindow arrartWindow;
	
	public void ShowArrart(){
		// Sets the shared window-open flag while the alert window shows message 1.
		GlobalParam.WindowOpenFlg = true;
		arrartWindow.gameObject.SetActive(true);
		arrartWindow.ShowText(1);
	}
}
