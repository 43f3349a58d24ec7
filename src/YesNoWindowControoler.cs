using UnityEngine;

public class YesNoWindowControoler : MonoBehaviour {

	public UILabel text;

	/// <summary>
	/// 0 go on to floor value, 2 level up for the next level's price, 3 enter the arena, 9 change
	/// the dungeon.
	/// </summary>
	public void ShowWindow(int type, int value){
		bool jp = GlobalParam.langage == 0;
		switch(type){
		case 0:
			text.text = jp ? "フロア" + value + "へ進みますか?" : "Go on to floor " + value + "?";
			break;
		case 2:
			int price = UnitData.UnitDatas[PlayerPrefs.GetInt("unitLevel0"), 2];
			text.text = jp ? price + "Gでレベルを上げますか?\n所持金 " + GlobalParam.haveGold + "G"
				: "Level up for " + price + "G?\nGold: " + GlobalParam.haveGold + "G";
			break;
		case 3:
			text.text = jp ? "闘技場に入場しますか?" : "Enter the arena?";
			break;
		case 9:
			text.text = jp ? "ダンジョンを変更しますか?" : "Change the dungeon?";
			break;
		}
	}

	public void NoButton(){
		gameObject.SetActive(false);
		GlobalParam.MainWindowOpenFlg = false;
	}
}
