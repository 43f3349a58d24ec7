/*
 * The floor list runs from 0 up to the saved ClearDansion in steps of GlobalParam.areaBetweem and
 * is shown one-based; FloorButton accepts only a floor that list would hold, sets it as the start
 * and current mission, and loads Game.
 */
using UnityEngine;

public class DansionSelectController : MonoBehaviour {

	public UILabel floorLabel;

	//開始できるフロア:1と、クリアしたボスごとのショートカット
	public void generateUnitPlate(){
		floorLabel.text = string.Empty;
		for(int floor = 0; floor <= PlayerPrefs.GetInt("ClearDansion"); floor += GlobalParam.areaBetweem){
			floorLabel.text += (GlobalParam.langage == 0 ? "フロア" : "Floor ") + (floor + 1) + "\n";
		}
	}

	//フロアプレートのボタン:リストにあるフロア(0から)からダンジョンを開始
	public void FloorButton(int floor){
		// With areaBetweem 10 and ClearDansion 25, floors 0, 10 and 20 pass; 15 fails the
		// remainder test and 30 fails the upper bound.
		if(floor >= 0 && floor <= PlayerPrefs.GetInt("ClearDansion") && floor % GlobalParam.areaBetweem == 0){
			GlobalParam.StartMissionID = floor;
			GlobalParam.missionID = floor;
			GlobalParam.areanaFlg = false;
			GlobalParam.MainWindowOpenFlg = false;
			GlobalParam.WindowOpenFlg = false;
			Application.LoadLevel("Game");
		}
	}
}
