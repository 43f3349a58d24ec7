using UnityEngine;

public class FloorMover : MonoBehaviour {

	public GameObject door;
	public float MoveChangePosY;
	/// <summary>
	/// This is looked up once in Start by the MainCamera tag.
	/// </summary>
	GameObject camera;

	// Use this for initialization
	void Start () {
		camera = GameObject.FindWithTag("MainCamera");
	}
	
	// Update is called once per frame
	void Update () {
		// The floor only acts after the final distance is passed and the camera is more than 6
		// units above it.
		if(GlobalParam.distance > GlobalParam.finalDistance) {
			// The door flag is cleared as each floor starts, so each floor places one door.
			if(camera.transform.position.y > gameObject.transform.position.y + 6.0f && !GlobalParam.instanceDoorFlg){
				if(GlobalParam.distance<24){
					Vector3 instancePosition=new Vector3(gameObject.transform.position.x, gameObject.transform.position.y+ MoveChangePosY,gameObject.transform.position.z);
					Instantiate(door,instancePosition,gameObject.transform.rotation);
					GlobalParam.instanceDoorFlg = true;
				}else{
				// The floor jumps up by MoveChangePosY to stay ahead of the camera.
				transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + MoveChangePosY, gameObject.transform.position.z);

			}
		}
		}
	}
}
