/*
 * Steers the player by touch drag within area bounds while the game step is active. Each frame the
 * drag delta, scaled by the saved move speed, plus an auto-scroll offset is applied through the
 * CharacterController. The target object is then clamped to the bounds, and the child object
 * follows it. DropDead switches to a death animation that flies toward the given object while
 * shrinking.
 */
using UnityEngine;

public class ScorpController : MonoBehaviour {


	public float moveSpeedNormal;
	public GameObject target;
	public GameObject childorennObj;
	private Vector3 targetPos =new Vector3(0,0,0);
	private float maxX;
	private float minX;
	
	private bool dropFlg=false;

	private float tmpDistance;
	private int slowModeFlg;
	private bool farstTachFlg;
	public GameObject slowMode;
	private float rad;
	private Vector2 Position;
	public Vector2 speed = new Vector2(1, 1);
	
	void Start () {

		minX=GlobalParam.areaSize[0];
		maxX=GlobalParam.areaSize[1];
		// The Y bounds live in GlobalParam because auto-scroll shifts them every frame.
		GlobalParam.minY=GlobalParam.areaSize[2];
		GlobalParam.maxY=GlobalParam.areaSize[3];
		moveSpeedNormal=PlayerPrefs.GetFloat("MoveSpeed");
		slowModeFlg=PlayerPrefs.GetInt("SlowMode");
	}


	void Update () {

		if(GlobalParam.nowStep==GlobalParam.STEP.GAME){
			
			if(dropFlg){
				Position = transform.position;
				// rad was set by DropDead; this movement is per frame, not scaled by deltaTime.
				Position.x += speed.x * Mathf.Cos(rad);
				Position.y += speed.y * Mathf.Sin(rad);
				transform.position = Position;
				
				gameObject.transform.localScale=new Vector3(gameObject.transform.localScale.x-0.1f,gameObject.transform.localScale.y-0.1f,0.1f);

				
			}else{
				if(0< Input.touchCount){
					farstTachFlg=true;
					// Any touch ends slow motion; releasing after the first touch turns it on at
					// timeScale 0.1, but only when the SlowMode setting is 1.
					if(Time.timeScale<1){
						Time.timeScale=1;
						slowMode.SetActive(false);
					}

					if(Input.GetTouch(0).phase == TouchPhase.Moved) {
						// Pixel delta times 0.1 times speed: a 20-pixel drag at speed 1.5 moves 3
						// units.
						targetPos.x = Input.GetTouch(0).deltaPosition.x * 0.1f * moveSpeedNormal;
						targetPos.y = Input.GetTouch(0).deltaPosition.y * 0.1f * moveSpeedNormal;
					}
				}else{
					if(farstTachFlg){
						if(slowModeFlg==1){
							if(Time.timeScale==1){
								Time.timeScale=0.1f;
								slowMode.SetActive(true);
							}
						}
					}
					
				}

				
				
				if(GlobalParam.distance>GlobalParam.finalDistance){
				if(!GlobalParam.areanaFlg){	
					// Outside the arena, the player and both Y bounds scroll up together at the
					// shared speed until the final distance is reached.
					targetPos.y +=GlobalParam.nomalMoveSpeed*Time.deltaTime;
					GlobalParam.maxY += GlobalParam.nomalMoveSpeed*Time.deltaTime;
					GlobalParam.minY += GlobalParam.nomalMoveSpeed*Time.deltaTime;
				}
				}
				
				CharacterController controller = GetComponent<CharacterController>();		
				
				controller.Move(new Vector3(targetPos.x, targetPos.y, 0));
				
				if(target.transform.position.x > maxX ){
					target.transform.position = new Vector3( maxX, target.transform.position.y, target.transform.position.z);
				} else if( target.transform.position.x < minX ){
					target.transform.position = new Vector3( minX, target.transform.position.y, target.transform.position.z);
				}
				
				if(target.transform.position.y > GlobalParam.maxY ){
					target.transform.position = new Vector3( target.transform.position.x, GlobalParam.maxY, target.transform.position.z);
				} else if( target.transform.position.y < GlobalParam.minY ){
					target.transform.position = new Vector3( target.transform.position.x, GlobalParam.minY, target.transform.position.z);
				}
				// Reset so that a frame without a drag adds only the scroll movement.
				targetPos.x=0;
				targetPos.y=0;
				childorennObj.transform.position=target.transform.position;
			}

		} else {
			
			GetComponentInChildren<Rigidbody>().velocity=Vector3.zero;
		}
	}






	public void DropDead(GameObject other) {

		rad = Mathf.Atan2(other.transform.position.y - transform.position.y,other.transform.position.x - transform.position.x); 
		dropFlg=true;
		

	}





}
