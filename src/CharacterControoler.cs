/*
 * Each frame in the GAME step adds Time.deltaTime to shotTime; on reaching
 * GlobalParam.PlayerShotTime it clones bulletGrupe PlayerShotNum times and fills each clone's
 * BulletGrupeControoler from GlobalParam, while HpHeal adds HP capped at PlayerMaxHP.
 */
using UnityEngine;

/// <summary>
/// The player: attacks on its own every PlayerShotTime seconds in the GAME step, and heals.
/// </summary>
public class CharacterControoler : MonoBehaviour {

	public GameObject bulletGrupe;
	public GameControoler gameControoler;

	float shotTime;

	void Update(){
		if(GlobalParam.nowStep == GlobalParam.STEP.GAME){
			shotTime += Time.deltaTime;
			if(shotTime >= GlobalParam.PlayerShotTime){
				// The timer is set to zero, not reduced, so any overshoot is lost: with
				// PlayerShotTime 0.5 and 0.3-second frames, volleys fall at 0.6, 1.2 and so on.
				shotTime = 0;
				for(int i = 0; i < GlobalParam.PlayerShotNum; i++){
					GameObject obj = Instantiate(bulletGrupe, transform.position, bulletGrupe.transform.rotation) as GameObject;
					BulletGrupeControoler grupe = obj.GetComponent<BulletGrupeControoler>();
					grupe.playerFlg = true;
					grupe.moveSpeed = GlobalParam.PlayerShotSpeed;
					grupe.maxDistance = GlobalParam.PlayerShotDistance;
					grupe.gameContooler = gameControoler;
				}
			}
		}
	}

	public void HpHeal(int amount){
		GlobalParam.PlayerNowHP += amount;
		if(GlobalParam.PlayerNowHP > GlobalParam.PlayerMaxHP){
			GlobalParam.PlayerNowHP = GlobalParam.PlayerMaxHP;
		}
	}
}
