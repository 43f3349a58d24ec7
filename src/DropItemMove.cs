using UnityEngine;

/// <summary>
/// What came out of an opened box: shows its icon, or its price when sold at once, and opens its
/// card on the result screen when tapped.
/// </summary>
public class DropItemMove : MonoBehaviour {

	public int ID;
	public int dataIndex;
	public int rearty;
	public bool dropFlg;
	public bool notDestroyFlg;
	public ResultControoler resultControoler;
	public StockCkecker stockChecker;
	public bool skillFlg;
	public int sellPrice;
	public UILabel priceLabel;

	void Start(){
		if(ID == 10000){
			GetComponent<UISprite>().spriteName = "SPDungeonTicket";
		}else if(skillFlg){
			GetComponent<UISprite>().spriteName = "skill_Icon_" + ID;
		}else{
			GetComponent<UISprite>().spriteName = "items_" + ItemData.ItemDatas[ID, 0];
		}
		//即売却されたものは売値を表示
		if(dataIndex == -1 && ID != 10000){
			priceLabel.text = sellPrice + "G";
		}
		if(stockChecker != null){
			stockChecker.CheckShowBage();
		}
	}

	void OnClick(){
		if(ID == 10000){
			resultControoler.ShowSPItemPlate();
		}else if(dataIndex != -1){
			if(skillFlg){
				resultControoler.ShowSkillPlate(dataIndex);
			}else{
				resultControoler.ShowItemPlate(dataIndex);
			}
		}
	}
}
