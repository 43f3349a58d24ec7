using UnityEngine;

/// <summary>
/// Skill table; a skill's ID is its kind, as SkillDetealWindow describes them.
/// </summary>
public class SkillData : MonoBehaviour {

	public static string[] SkillNameJp = {
		"ヒール",
		"プロテクト",
		"パワーアップ",
		"エクスプロージョン",
		"ピアッシング",
		"ホーミング",
		"ブレード",
		"ファイアウォール"
	};

	public static string[] SkillNameEn = {
		"Heal",
		"Protect",
		"Power Up",
		"Explosion",
		"Piercing",
		"Homing",
		"Blade",
		"Fire Wall"
	};

	/// <summary>
	/// Read as SkillRaoundDatas[id, column]: 0 base power, 1 seconds, 2 charge time in tenths of a
	/// second, 3 power added per round, 4 price added per round, 5 is 1 when the shot follows the
	/// player.
	/// </summary>
	public static int[,] SkillRaoundDatas = new int[,]{
		{30,0,80,10,10,0},
		{5,10,100,2,10,0},
		{10,10,100,3,10,0},
		{40,0,60,12,12,0},
		{35,0,50,10,12,0},
		{15,0,70,5,15,0},
		{50,0,40,15,12,1},
		{20,8,120,6,15,1}
	};
}
