using UnityEngine;

/// <summary>
/// Shown once when the player has cleared floor 11 (MainControoler sends InstanceWindow).
/// </summary>
public class SocialWindow : MonoBehaviour {

	public UILabel text;

	public void InstanceWindow(){
		if(GlobalParam.langage == 0){
			text.text = "フロア11を突破しました!\nランキングで他のトレジャーハンターと\n競い合いましょう";
		}else{
			text.text = "You have cleared floor 11!\nCompete with other treasure hunters in the ranking.";
		}
	}
}
