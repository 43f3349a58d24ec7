/*
 * Shows or hides one badge from two global flags; it must be called again whenever those flags
 * change.
 */
using UnityEngine;

public class StockCkecker : MonoBehaviour {

	public GameObject bage;

	//アイテムかスキルが上限の間はバッジを表示
	public void CheckShowBage(){
		bage.SetActive(GlobalParam.ItemOverFlg || GlobalParam.SkillOverFlg);
	}
}
