/*
 * Moves this object downward at the shared normal speed each frame, but only while the run's
 * distance still exceeds its final distance.
 */
using UnityEngine;

public class ObjMove : MonoBehaviour {

	public bool charactorControolerFlg;
	void Update () {

		if(GlobalParam.distance>GlobalParam.finalDistance){
			// Flag chooses CharacterController movement over a plain transform translation.
			if(charactorControolerFlg){
				CharacterController controller = GetComponent<CharacterController>();		
				controller.Move(new Vector3(0, GlobalParam.nomalMoveSpeed*Time.deltaTime*-1, 0));
			}else{
				gameObject.transform.Translate (0, GlobalParam.nomalMoveSpeed*Time.deltaTime*-1, 0);
			}
		}

	}
}
