/*
 * Holds game-wide state in public static fields, so any script reads and writes it without a
 * reference to an instance: the current and next steps of the game flow, item and skill limits,
 * player stats, the language choice and flags for open windows. Nothing here saves these values;
 * the ranking window reads the medal total from PlayerPrefs instead.
 */
using UnityEngine;

public class GlobalParam : MonoBehaviour {
	//ゲームの各段階ステップ
	public enum STEP {
		/// <summary>
		/// NONE sits at -1, outside the run that starts at TITLE; NUM follows the last step, so
		/// with TITLE at 0 it equals 6, the count of steps from TITLE to TURTREAL.
		/// </summary>
		NONE = -1,
		TITLE = 0,
		GAMESTANDBY,
		GAME,
		GAMEOVER,
		GAMECLEAR,
		TURTREAL,
		NUM,
	}
	
	/// <summary>
	/// As static enum fields these start at TITLE, the enum's zero value, not at NONE, until a
	/// script assigns them.
	/// </summary>
	public static GlobalParam.STEP nowStep;
	public static GlobalParam.STEP nextStep;
	public static GlobalParam.STEP nowMasterStep;
	public static GlobalParam.STEP nextMasterStep;


	
	
	public static bool ItemOverFlg;
	public static bool SkillOverFlg;
	public static bool DansionFlg;
	public static bool retrunFlg;
	public static bool HPShowFlg;
	public static bool tyutorealOpenFlg;

	public static int maxHaveItemNumShow = 50;
	public static int maxHaveSkillNumShow = 25;
	public static int maxHaveItemNum = 100;
	public static int maxHaveSkillNum = 50;
	
	public static int missionDistance = 50;
	public static int maxMissonNum = 120;

	public static int magicEffect;
	public static bool lowEffectFlg;

	public static int missionID;
	public static int effectType;

	public static int itemHaveNum;
	public static int skillHaveNum;

	public static int wetherDropBunas;
	public static int wetherReaMonsterApper;
	public static bool overItemFlg;


	public static int enemyAliveNum;
	public static bool areanaFlg;

	public static int killCount;
	public static int areanaLevel;

	public static float[] areaSize = {-1.68f, 1.68f, -2.15f, 3.5f};
	public static int areaBetweem = 3;
	

	/// <summary>
	/// 0 selects Japanese text in the ranking and help windows; any other value selects English.
	/// </summary>
	public static int langage;

	public static bool audioFlg;
	public static float nomalMoveSpeed = 0.65f;
	public static float finalDistance = 1.0f;

	/// <summary>
	/// While true, CloseRankingWindow leaves the ranking window open.
	/// </summary>
	public static bool WindowOpenFlg;

	public static int getItemCount;

	public static int torejyarPoint;
	public static int torejyarLevel;
	public static int StartMissionID;
	/// <summary>
	/// Cleared when the help window is closed.
	/// </summary>
	public static bool MainWindowOpenFlg;

	public static string leaderboardID = "YOUR_LEADERBOARD_ID_1";
	public static string leaderboardID2 = "YOUR_LEADERBOARD_ID_2";

	//スキルの属性ごとの強化取得変数	
	public static int elementPow1;
	public static int elementPow2;
	public static int elementPow3;
	
	public static int skillChargePlus;
	public static int healStatsu;
	public static int dropParPlus;

	public static int skillPowerPlus;
	public static int addGoldBunas;
	public static int torejyarPoibtPlus;
	
	public static bool bossFlg;
	
	public static bool bossBattleFlg;
	public static bool torejyarNewFlg;

	public static int WindowOpenCount;
	/// <summary>
	/// A long, unlike the other counters, so the gold total can go past the int range.
	/// </summary>
	public static long haveGold;
	public static bool singInFlg;
	public static int allSellGold;

	public static bool autoFlg;
	public static bool skipFlg;

	public static int PlayerNowHP;
	public static int PlayerMaxHP;
	public static int PlayerATK;
	
	/// <summary>
	/// Starts at 1, while the other player stats start at 0, the default for static fields.
	/// </summary>
	public static int PlayerShotNum = 1;
	public static int PlayerShotBaseID;
	public static float PlayerShotTime;
	public static float PlayerShotSpeed;
	public static float PlayerShotDistance;

	public static int getGold;
	public static float distance;

	public static int getTorejyarBox1;
	public static int getTorejyarBox2;
	public static int getTorejyarBox3;

	//スキルによるチャージ時間短縮変数
	public static float[] skillChagePar = new float[3];

	//スキルのレベル変数	
	public static int[] skillLevel = new int[3];

	public static bool instanceDoorFlg;

	public static float maxY;
	public static float minY;
}
