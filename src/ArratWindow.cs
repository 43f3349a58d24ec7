using UnityEngine;

public class ArratWindow : MonoBehaviour {

	public UILabel text;

	/// <summary>
	/// 0 items or skills at their limit, 1 a skill of that kind already equipped, 2 not enough gold,
	/// 3 the level at its top, 5 the warp gate not open yet, 6 the warp gate opened with an SP
	/// dungeon ticket.
	/// </summary>
	public void ShowText(int textIndex){
		string[] textJp = {
			"アイテムかスキルの所持数が\n上限に達しています",
			"同じ種類のスキルは\n装備できません",
			"ゴールドが足りません",
			"レベルが最大です",
			"",
			"ワープゲートはまだ開いていません",
			"ワープゲートが開きました!\nSPダンジョンチケットを\n1枚手に入れました"
		};
		string[] textEn = {
			"You have reached the limit of items or skills.",
			"A skill of the same type is already equipped.",
			"You do not have enough gold.",
			"Your level is at its maximum.",
			"",
			"The warp gate is not open yet.",
			"The warp gate has opened!\nYou got a Special Dungeon ticket."
		};
		if(GlobalParam.langage == 0){
			text.text = textJp[textIndex];
		}else{
			text.text = textEn[textIndex];
		}
	}

	//閉じるボタン
	public void CloseButton(){
		gameObject.SetActive(false);
		GlobalParam.WindowOpenFlg = false;
	}
}
