/*
 * Each call rebuilds the list. It destroys the old plates, reloads owned items through GetState,
 * instantiates up to seven plates stacked down from startPlate, and refreshes the owned-count
 * label, coloring it when the count reaches the shown limit.
 */
using UnityEngine;

/// <summary>
/// The item list, ItemPlate's twin of SkillListWindowControoler: a sell window of every owned item,
/// or an equip list for one slot with the equipped item on row 0.
/// </summary>
public class ItemWindowControoler : MonoBehaviour {

	public GameObject generatePlate;
	public GameObject gridObj;
	public GameObject startPlate;
	public UnitDetealWindow unitDetealWindow;
	public UILabel haveItemNum;
	public Color overColor;
	bool numColorFlg;
	Color defaltNumColor;

	float margin = 0.4415f;

	public void CallShopItemWindow(int slot, bool shopFlg, int type, bool newFlg){
		DellListPlate();
		// Shop mode asks for every item (-1); an equip list asks for one slot.
		GetState.GetItemData(shopFlg ? -1 : slot);
		int itemPos = shopFlg ? -1 : slot;
		int lockedNum = 0;
		if(!shopFlg){
			GlobalParam.WindowOpenCount = 1;
			// When unit 0's saved item for this slot is not -1, row 0 shows the equipped item with
			// data index -1 and every owned item moves down a row.
			if(PlayerPrefs.GetInt("UnitItem0_" + slot) != -1){
				InstancePlate(0, 0, -1, newFlg, type, itemPos);
				lockedNum++;
			}
		}
		// Rows stop at seven in all, so an equip list with its equipped row shows at most six
		// owned items.
		for(int i = 0; i < GetState.haveItemDataList.Count && i + lockedNum < 7; i++){
			InstancePlate(i, i + lockedNum, GetState.haveItemDataList[i].itemIndex, newFlg, type, itemPos);
		}

		haveItemNum.text = GlobalParam.itemHaveNum + " / " + GlobalParam.maxHaveItemNumShow;
		// The label's own color is captured once, before overColor is first applied, so later
		// calls can restore it.
		if(!numColorFlg){
			numColorFlg = true;
			defaltNumColor = haveItemNum.color;
		}
		if(GlobalParam.itemHaveNum >= GlobalParam.maxHaveItemNumShow){
			haveItemNum.color = overColor;
		}else{
			haveItemNum.color = defaltNumColor;
		}
	}

	void InstancePlate(int itemIndex, int posIndex, int dataIndex, bool newFlg, int type, int itemPos){
		GameObject objInstance = (GameObject)Instantiate(generatePlate);
		objInstance.transform.parent = gridObj.transform;
		// margin spaces the rows; row 2, for example, sits 0.883 units below startPlate.
		objInstance.transform.position = new Vector3(startPlate.transform.position.x,
								startPlate.transform.position.y - posIndex * margin,
								startPlate.transform.position.z);
		ItemPlate plate = objInstance.GetComponent<ItemPlate>();
		plate.itemIndex = itemIndex;
		plate.posIndex = posIndex;
		plate.startPlate = startPlate;
		plate.unitDetealWindow = unitDetealWindow;
		plate.InstancePlate(dataIndex, newFlg, type, itemPos, 0);
		// Sent after every field and InstancePlate are set, so the plate starts from its final
		// data.
		objInstance.SendMessage("StartCorutin");
	}

	public void DellListPlate(){
		foreach(ItemPlate item in gridObj.GetComponentsInChildren<ItemPlate>()){
			// The template plate named StartPlate is kept for the next build.
			if(item.gameObject.name != "StartPlate"){
				Destroy(item.gameObject);
			}
		}
	}
}
