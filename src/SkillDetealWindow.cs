/*
 * Builds a skill's description from its type ID and two numbers, with one static method per
 * language, and closes the detail window. Numbers are wrapped in inline colour tags of the form
 * [rrggbb]…[-] that the labels render. An ID outside 0 to 7 returns an empty string.
 */
using UnityEngine;

public class SkillDetealWindow : MonoBehaviour
{

	//スキルの説明文を作る
	public static string SkillTextShowJP (int skillID,int param1,int param2)
	{
		// param1 is the amount in every case; param2 is a duration in seconds for IDs 1, 2 and 7.
		string setText = string.Empty;
		switch (skillID) {
		case 0:
			setText = "自分のHPを[ffcc00]" + param1 + "[-]回復する";
			break;
		case 1:
			setText = param2 + "秒間の間、受けるダメージを[ffcc00]" + param1 + "[-]減少させる";
			break;
		case 2:
			setText = param2 + "秒間の間、攻撃力を[ffcc00]" + param1 + "[-]増加する";
			break;
		case 3:
			setText = "攻撃力[ffcc00]" + param1 + "[-]の範囲攻撃を行う";
			break;
		case 4:
			setText = "攻撃力[ffcc00]" + param1 + "[-]の貫通攻撃を行う";
			break;
		case 5:
			setText = "攻撃力[ffcc00]" + param1 + "[-]のホーミング攻撃を行う";
			break;
		case 6:
			setText = "攻撃力[ffcc00]" + param1 + "[-]の近距離攻撃を行う";
			break;
		case 7:
			setText = param2+ "秒間の間、敵の攻撃を防ぐ\n攻撃力[ffcc00]" + param1 + "[-]の炎の壁を出現させる";
			break;
		}
		return setText;
	}

	/// <summary>
	/// Same IDs and parameters as the Japanese version, with [fff700] instead of [ffcc00] for the
	/// highlight.
	/// </summary>
	public static string SkillTextShowEn (int skillID,int param1,int param2)
	{
		string setText = string.Empty;
		switch (skillID) {
		case 0:
			setText = "Restores [fff700]" + param1 + "[-] HP.";
			break;
		case 1:
			setText = "Reduces damage received by [fff700]" + param1 + "[-] for "+param2+" seconds.";
			break;
		case 2:
			setText = "Increases attack power by [fff700]" + param1 + "[-] for " + param2 + " seconds.";
			break;
		case 3:
			setText = "Execute an area attack with an attack power of [fff700]" + param1 + "[-].";
			break;
		case 4:
			setText = "Execute an penetrating attack with an attack power of [fff700]" + param1 + "[-].";
			break;
		case 5:
			setText = "Execute a homing attack with an attack power of [fff700]" + param1 + "[-].";
			break;
		case 6:
			setText = "Execute a melee attack with an attack power of [fff700]" + param1 + "[-].";
			break;
		case 7:
			setText = "Appear a flame walls to prevent the enemy's attack with an attack power of [fff700]" + param1 + "[-].";
			break;
		}
		return setText;
	}

	//閉じるボタン
	public void Close ()
	{
		// Also clears GlobalParam.WindowOpenFlg so the open-window state does not stay set after
		// closing.
		gameObject.SetActive (false);
		GlobalParam.WindowOpenFlg = false;
	}
}
