using UnityEngine;

/// <summary>
/// The battle's controller: starts the floor (after the start tutorial the first time), scrolls the
/// distance down in the GAME step, and at the final distance saves the floors cleared and opens the
/// judge window for the next floor (after the end tutorial the first time).
/// </summary>
public class GameControoler : MonoBehaviour {

	public SoundController soundControoler;
	public BattleView battleView;
	public GameObject tyutorealWindow;
	public GameObject jugeWindow;

	void Start(){
		GlobalParam.distance = GlobalParam.missionDistance;
		GlobalParam.instanceDoorFlg = false;
		//ランの最初のフロアなら獲得物をリセット
		if(GlobalParam.missionID == GlobalParam.StartMissionID){
			GlobalParam.getGold = 0;
			GlobalParam.getTorejyarBox1 = 0;
			GlobalParam.getTorejyarBox2 = 0;
			GlobalParam.getTorejyarBox3 = 0;
		}
		if(PlayerPrefs.GetInt("TrainingTyutorealFlg1") == 0){
			tyutorealWindow.SetActive(true);
			tyutorealWindow.GetComponent<TyutorealWindow>().ShowTyutoreal(1);
		}else{
			GlobalParam.nextStep = GlobalParam.STEP.GAME;
		}
	}

	void Update(){
		//予約されたステップへ移行
		if(GlobalParam.nextStep != GlobalParam.STEP.NONE){
			GlobalParam.nowStep = GlobalParam.nextStep;
			GlobalParam.nextStep = GlobalParam.STEP.NONE;
		}
		if(GlobalParam.nowStep == GlobalParam.STEP.GAME){
			GlobalParam.distance -= GlobalParam.nomalMoveSpeed * Time.deltaTime;
			if(GlobalParam.distance <= GlobalParam.finalDistance){
				GlobalParam.nowStep = GlobalParam.STEP.GAMECLEAR;
				//クリアしたフロア数を保存(闘技場は除く)
				if(!GlobalParam.areanaFlg){
					PlayerPrefs.SetInt("ClearDansion", Mathf.Max(PlayerPrefs.GetInt("ClearDansion"), GlobalParam.missionID + 1));
				}
				if(PlayerPrefs.GetInt("TrainingTyutorealFlg2") == 0){
					tyutorealWindow.SetActive(true);
					tyutorealWindow.GetComponent<TyutorealWindow>().ShowTyutoreal(2);
				}else{
					jugeWindow.SetActive(true);
					jugeWindow.GetComponent<YesNoWindowControoler>().ShowWindow(0, GlobalParam.missionID + 1);
				}
			}
		}
	}
}
