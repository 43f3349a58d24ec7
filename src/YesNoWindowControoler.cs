/*
 * ShowWindow stores the question type and writes its text; YesButton and NoButton act on that
 * stored type, so ShowWindow must run first. Yes goes to the next floor, buys a level, enters the
 * arena or opens the dungeon window. No hides the window, and after a floor question it ends the
 * run in the Result scene.
 */
using UnityEngine;

public class YesNoWindowControoler : MonoBehaviour {

	public UILabel text;

	int type;

	/// <summary>
	/// 0 go on to floor value (counted from 0), 2 level up for the next level's price, 3 enter the
	/// arena, 9 change the dungeon.
	/// </summary>
	public void ShowWindow(int type, int value){
		this.type = type;
		bool jp = GlobalParam.langage == 0;
		switch(type){
		case 0:
			text.text = jp ? "フロア" + (value + 1) + "へ進みますか?" : "Go on to floor " + (value + 1) + "?";
			break;
		case 2:
			// Reads column 2 of the current level's row, the same price YesButton charges.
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

	public void YesButton(){
		switch(type){
		case 0:
			//次のフロアへ、獲得物はランの最初のフロアから持ち越す
			GlobalParam.missionID++;
			Application.LoadLevel("Game");
			break;
		case 2:
			MainControoler main = GameObject.FindWithTag("MainControoler").GetComponent<MainControoler>();
			int level = PlayerPrefs.GetInt("unitLevel0");
			int price = UnitData.UnitDatas[level, 2];
			// When gold is short, alert 2 is shown and WindowOpenFlg is set, and this window stays
			// open.
			if(GlobalParam.haveGold < price){
				main.arrartWindow.SetActive(true);
				main.arrartWindow.GetComponent<ArratWindow>().ShowText(2);
				GlobalParam.WindowOpenFlg = true;
				return;
			}
			GlobalParam.haveGold -= price;
			PlayerPrefs.SetString("HaveGold", GlobalParam.haveGold.ToString());
			PlayerPrefs.SetInt("unitLevel0", level + 1);
			GetState.GetPlayerStatsu();
			main.unitDetealWindowControoler.ShowStatsu();
			// Type is 2 here, so NoButton only hides the window and loads no scene.
			NoButton();
			break;
		case 3:
			//闘技場は新しいランとして獲得物をリセット
			GlobalParam.missionID = GlobalParam.StartMissionID;
			GlobalParam.areanaFlg = true;
			// NoButton runs before the load; with type 3 it does not send the player to Result.
			NoButton();
			Application.LoadLevel("Game");
			break;
		case 9:
			NoButton();
			GameObject.FindWithTag("MainControoler").GetComponent<MainControoler>().OpenDansionWindow();
			break;
		}
	}

	public void NoButton(){
		gameObject.SetActive(false);
		GlobalParam.MainWindowOpenFlg = false;
		//フロアクリア後の「いいえ」はランを終えて結果へ
		if(type == 0){
			// YesButton's floor case never calls NoButton, so only a refused floor reaches this
			// load.
			Application.LoadLevel("Result");
		}
	}
}
