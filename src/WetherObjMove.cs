/*
 * Starts at a random position and speed, then scrolls the main texture sideways, wrapping the
 * offset into 0 to 1.
 */
using UnityEngine;

public class WetherObjMove : MonoBehaviour {

	public float speed;
	public bool dontMoveFlg;

	void Start () {
		speed = Random.Range(0.01f,0.0755f);

		float firstPosY = Random.Range(5.9f, 9.4f);
		float firstPosX = Random.Range(-1f, 1f);


		gameObject.transform.position = new Vector3(firstPosX, firstPosY, 1);


	}

	void Update(){

		if(!dontMoveFlg){
			float offset = Mathf.Repeat(Time.time * speed, 1);
			Vector2 uvOffset = new Vector2(offset, 0);
			// The shared material changes in place, so every renderer using it scrolls together.
			GetComponent<MeshRenderer>().sharedMaterial.SetTextureOffset("_MainTex", uvOffset);
		}
	}
}
