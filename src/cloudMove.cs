/*
 * Moves a cloud left at a random speed of up to 0.5 units per second, and moves it to a new random
 * spot once x reaches -6.4.
 */
using UnityEngine;

public class cloudMove : MonoBehaviour {
	
	float speed;
	
	void Start () {
		this.speed = Random.Range(0.0f,0.5f);
		GetPos();
	}
	
	
	void Update () {
		this.transform.Translate (this.speed * Time.deltaTime * -1, 0, 0);
		if(this.transform.position.x <= -6.4f){
			 GetPos();
		}
	}
	
	void GetPos(){
		// Integer Random.Range excludes its maximum, so y is 4 to 11 and x is -2 to 3.
		float randmY = Random.Range(4,12);
		
		float randmX = Random.Range(-2,4);
		
		//収まり位置の決定
		this.gameObject.transform.position = new Vector3(randmX,randmY,1);
	}
}
