/*
 * During the game step, moves the camera along its y axis by the normal speed each frame while the
 * player exists and the distance is above the final distance.
 */
using UnityEngine;

/// <summary>
/// カメラの移動
/// </summary>
public class CameraMove : MonoBehaviour {
	public GameObject player;

	void Update () {
		if (GlobalParam.nowStep == GlobalParam.STEP.GAME) {
			if (GlobalParam.distance <= GlobalParam.finalDistance) {

			} else {
				if (player != null) {
					//プレイヤーが生きている場合はMoveSpeedで移動
					gameObject.transform.Translate(0f, GlobalParam.nomalMoveSpeed * Time.deltaTime, 0f);
				}
			}
		}
	}
}
