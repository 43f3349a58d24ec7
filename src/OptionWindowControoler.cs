using UnityEngine;

/// <summary>
/// The option window: one button a setting, each saving its value and showing it on its label.
/// "SlowMode" 1 slows time when the finger lifts, "AutoSellFlg" sells results below that rarity (0
/// sells nothing), "MoveSpeed" scales the drag.
/// </summary>
public class OptionWindowControoler : MonoBehaviour {

	public UILabel slowModeLabel;
	public UILabel autoSellLabel;
	public UILabel moveSpeedLabel;

	string[] reartyName = {"COMMON", "UNCOMMON", "RARE", "S.RARE", "LEGEND"};

	//開いたときに保存された値を表示
	void Awake(){
		ShowValue();
	}

	//スローモード:オンとオフ
	public void SlowModeButton(){
		PlayerPrefs.SetInt("SlowMode", PlayerPrefs.GetInt("SlowMode") == 1 ? 0 : 1);
		ShowValue();
	}

	//自動売却:0から5まで1段ずつ、5の次は0
	public void AutoSellButton(){
		PlayerPrefs.SetInt("AutoSellFlg", (PlayerPrefs.GetInt("AutoSellFlg") + 1) % 6);
		ShowValue();
	}

	//移動速度:0.1ずつ0.5まで、その次は0.1
	public void MoveSpeedButton(){
		int speed = (int)(PlayerPrefs.GetFloat("MoveSpeed") * 10 + 0.5f) + 1;
		if(speed > 5){
			speed = 1;
		}
		PlayerPrefs.SetFloat("MoveSpeed", speed / 10f);
		ShowValue();
	}

	void ShowValue(){
		bool jp = GlobalParam.langage == 0;
		int autoSell = PlayerPrefs.GetInt("AutoSellFlg");
		slowModeLabel.text = PlayerPrefs.GetInt("SlowMode") == 1 ? (jp ? "オン" : "ON") : (jp ? "オフ" : "OFF");
		if(autoSell == 0){
			autoSellLabel.text = jp ? "オフ" : "OFF";
		}else{
			autoSellLabel.text = jp ? reartyName[autoSell - 1] + "まで" : "Up to " + reartyName[autoSell - 1];
		}
		moveSpeedLabel.text = PlayerPrefs.GetFloat("MoveSpeed").ToString("f1");
	}
}
