/*
 * Shows the ranking window with the medal total stored in PlayerPrefs, posts that total to the
 * leaderboard when a "Sinin" key exists, and hides the window again unless
 * GlobalParam.WindowOpenFlg is set.
 */
using UnityEngine;

public class CassleControoler : MonoBehaviour {
	public UILabel text;
	bool clickFlg;
	float stanbyAddTime;
	float seanAddTime;
	bool textWaintFlg;
	public GameObject pointer;

	public SoundController soundControoler;

	public GameObject rankingWindow;
	public LeaderBoardController leaderBoradControoler;
	public UILabel rankingMedalLabel;

	public void OpenRankingWindow(){
		rankingWindow.SetActive(true);
		// Language 0 adds a Japanese counter suffix to the number; any other value shows the bare
		// number.
		if(GlobalParam.langage == 0){
			rankingMedalLabel.text = PlayerPrefs.GetInt("TotalMedal").ToString() + "個";
		}else{
			rankingMedalLabel.text = PlayerPrefs.GetInt("TotalMedal").ToString();
		}
		int totalMedal = PlayerPrefs.GetInt("TotalMedal");
		if(PlayerPrefs.HasKey("Sinin")){
			leaderBoradControoler.ScorePost(totalMedal);
		}
	}
	
	public void CloseRankingWindow(){
		if(!GlobalParam.WindowOpenFlg){
			rankingWindow.SetActive(false);
		}
	}
}
