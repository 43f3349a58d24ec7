using UnityEngine;

/// <summary>
/// One shot: the player's fly up and the others down at moveSpeed, until past maxDistance.
/// </summary>
public class ShotAttacks : MonoBehaviour {

	public int shotType;
	public bool playerFlg;
	public float moveSpeed;
	public float maxDistance;
	public int koukaNum;
	public GameControoler gameControoler;
	public int effectType;
	public int itemKind;
	public SkillControoler skillControoler;
	public int chageLevel;
	public CharacterController me;
	public int skillIndex;

	float moveDistance;

	void Update(){
		float move = moveSpeed * Time.deltaTime;
		transform.Translate(0, playerFlg ? move : -move, 0);
		moveDistance += move;
		if(moveDistance > maxDistance){
			Destroy(gameObject);
		}
	}
}
