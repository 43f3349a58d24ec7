/*
 * Destroys this object once it is more than 7 units below the camera.
 */
using UnityEngine;

public class WallObjDell : MonoBehaviour {

	public GameObject camera;
	
	void Update () {
		if(camera != null){
			if(gameObject.transform.position.y < camera.transform.position.y - 7.0f){
				Destroy(gameObject);
			}
		}
	}
}
