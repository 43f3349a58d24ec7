/*
 * Posts a score to the leaderboard set in GlobalParam and logs whether the report succeeded.
 */
using UnityEngine;

public class LeaderBoardController : MonoBehaviour {

	//リーダーボードにスコアを送信
	public void ScorePost(int score){
		Social.ReportScore(score, GlobalParam.leaderboardID, success => {
			Debug.Log("ScorePost " + success);
		});
	}
}
