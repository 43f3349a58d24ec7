/*
 * Breaks on contact with a ShotAttacks collider on layer 10 and spawns one prefab: obj[0] 60%,
 * obj[1] 20%, obj[2] 15%, obj[3] 5%.
 */
using UnityEngine;

public class TuboControoler : MonoBehaviour {

	bool dropFlg;

	public GameObject[] obj;

	void OnTriggerEnter (Collider other){
		if(other.gameObject.GetComponent<ShotAttacks>() != null && other.gameObject.layer == 10 && !dropFlg){
			// Destroy takes effect at the end of the frame, so the drop still spawns at this
			// position, and dropFlg is set only after CheckDoropItem has checked it.
			Destroy(gameObject);	
			CheckDoropItem();
			dropFlg = true;

		}

	}

	void CheckDoropItem(){
		
		if(!dropFlg){

			int rand = Random.Range(0,100);

			if( rand < 60 ){
				Instantiate(obj[0], gameObject.transform.position, obj[0].transform.rotation);
			}else if( rand < 80 ){
				Instantiate(obj[1], gameObject.transform.position, obj[1].transform.rotation);
			}else if( rand < 95 ){
				Instantiate(obj[2], gameObject.transform.position, obj[2].transform.rotation);
			}else{
				Instantiate(obj[3], gameObject.transform.position, obj[3].transform.rotation);
			}
		}
	}

}
