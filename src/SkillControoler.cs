/*
 * Runs three skill slots. Start loads each slot's skill from PlayerPrefs keys "skill0_" plus the
 * slot number and copies its six parameters from GetState.SkillIndexData. During the GAME step,
 * Update charges the slots, raising GlobalParam.skillLevel up to 3 and shrinking each button's
 * cover sprite. The button handlers and the CallAI coroutine both fire a slot through InstanceObj,
 * which heals or spawns the skill object and then resets that slot's level and charge. Level and
 * charge live in GlobalParam's skillLevel and skillChagePar arrays, indexed by slot.
 */
using UnityEngine;
using System.Collections;

public class SkillControoler : MonoBehaviour {

	public GameObject[] skillObj;
	public UISprite[] skillIcon;
	public UISprite[] skillButtonSprite;
	public UISprite[] skillButtonFlame;
	public UISprite[] skillButtonBack;
	public Color[] buttonColor;
	public UILabel[] chageLevelLabel;
	public UILabel[] chageLevelTitleLabel;
	public CharacterControoler player;
	public Color[] levelColor;
	public SoundController soundControoler;
	/// <summary>
	/// Start sets this true when a slot holds a skill whose type is not 0, 1 or 2. CallAI clears it
	/// after firing, and AttackFlgOn restores it one second later.
	/// </summary>
	bool attackFlg;
	/// <summary>
	/// shotCount, homingSlot and homingShotFlg drive repeated shots for type 5 skills.
	/// homingShotFlg makes only the first shot of a burst set shotCount.
	/// </summary>
	int shotCount;
	int homingSlot;
	bool homingShotFlg;
	public GameControoler gameControoler;
	int autoMagic;
	public Color[] color;
	public Color[] textColor;
	public UIButton autoMagicButton;
	public UILabel autoButtonLavel;

	/// <summary>
	/// A value of -1 marks an empty slot, which Start and Update skip.
	/// </summary>
	int[] skillIndex = new int[3];
	/// <summary>
	/// The seconds of charge needed to gain one level.
	/// </summary>
	float[] skillMaxPt = new float[3];

	/// <summary>
	/// Column 0 is the type: 0 heals, 1 and 2 fill the DefSkillFlg and ATKUPSkillFlg entries, and 3
	/// or above counts as an attack. Column 1 is power, column 3 is charge time in tenths of a
	/// second, and a column 4 value of 1 parents the object to the player.
	/// </summary>
	public int[,] skillParam = new int[3,6];

	/// <summary>
	/// For each flag pair, [0] is 1 when some slot holds that type and [1] is that slot; if several
	/// slots share a type, the last one wins.
	/// </summary>
	int[] healSkillFlg = new int[2];
	int[] ATKUPSkillFlg = new int[2];
	int[] DefSkillFlg = new int[2];

	void Start(){

		// GetInt returns 0 for a missing key, so auto mode starts off.
		autoMagic = PlayerPrefs.GetInt("autoMagic");
		
		if(autoMagic == 1){
			autoMagicButton.GetComponent<UISprite>().color = color[0];
			autoButtonLavel.color = textColor[0];
			StartCoroutine("CallAI");
		}else{
			autoMagicButton.GetComponent<UISprite>().color = color[1];
			autoButtonLavel.color = textColor[1];
		}
                
		for(int i = 0; i < skillIndex.Length; i++  ){
	
			// Only a stored -1 marks the slot empty; a missing key reads as 0 and loads skill
			// index 0.
			if( PlayerPrefs.GetInt("skill0_" + i) != -1 ){

				skillIndex[i] = PlayerPrefs.GetInt("skill0_" + i);

				int[] temHaveSkillData = GetState.SkillIndexData( skillIndex[i]);
				for(int j = 0; j < skillParam.GetLength(1); j++){
					skillParam[i,j] = temHaveSkillData[j];
				}

				if(GlobalParam.skillPowerPlus > 0){
					// The percent increase uses integer math, e.g. power 150 with skillPowerPlus
					// 10 gives 150 + 15 = 165.
					skillParam[i,1] += skillParam[i,1] * GlobalParam.skillPowerPlus / 100;
				}
			    // Column 3 value 300 gives 30 s, and a skillChargePlus of 20 then cuts it to 24 s.
			    skillMaxPt[i] = skillParam[i,3] / 10.0f;
 				skillMaxPt[i] -= skillMaxPt[i]*GlobalParam.skillChargePlus/100.0f;
				skillIcon[i].spriteName = "skill_Icon_" + skillParam[i,0];
				skillObj[i] = Resources.Load("SkillObj/skill_" + skillParam[i,0]) as GameObject;

				if(GlobalParam.skillLevel[i] >= 1){
					skillIcon[i].color = buttonColor[1];
				}else{
					skillIcon[i].color = buttonColor[0];
				}

				// levelColor is indexed by level 0 to 3, so it needs at least four entries.
				chageLevelLabel[i].color = levelColor[GlobalParam.skillLevel[i]];
				chageLevelTitleLabel[i].color = levelColor[GlobalParam.skillLevel[i]];

				if(GlobalParam.skillLevel[i] >= 3 ){
					skillButtonSprite[i].height = 0;
				}else{
					// The cover shrinks from 200 at no charge to 0 at full, e.g. max 24 with 6 s
					// charged gives (18 / 24) * 200 = 150.
					skillButtonSprite[i].height = (int)(((skillMaxPt[i] - GlobalParam.skillChagePar[i] ) / skillMaxPt[i]) * 200.0f);
				}

				chageLevelLabel[i].text = GlobalParam.skillLevel[i].ToString();

				if(skillParam[i, 0] == 0){
					healSkillFlg[0] = 1;
					healSkillFlg[1] = i;
				}else if(skillParam[i, 0] == 1){
					DefSkillFlg[0] = 1;
					DefSkillFlg[1] = i;
				}else if(skillParam[i, 0] == 2){	
					ATKUPSkillFlg[0] = 1;
					ATKUPSkillFlg[1] = i;
				}else{
					attackFlg = true;
				}

			}else{
				skillIndex[i] = -1;
				skillButtonSprite[i].height = 200;
				skillIcon[i].color = buttonColor[0];
				chageLevelTitleLabel[i].color = levelColor[0];
				chageLevelLabel[i].color = levelColor[0];
				skillIcon[i].spriteName = "baseRound20";
				chageLevelLabel[i].text = "-";
			}

		}

	}

	void Update(){

		if(GlobalParam.nowStep == GlobalParam.STEP.GAME){

			for(int i = 0; i < skillIndex.Length; i++  ){

				if(skillIndex[i] != -1){
					if(GlobalParam.skillLevel[i] < 3){
						GlobalParam.skillChagePar[i] += Time.deltaTime;
					
						if(GlobalParam.skillChagePar[i] >= skillMaxPt[i]){
							GlobalParam.skillLevel[i]++;	
							// Charge restarts at 0, so any time past the threshold in that frame
							// is dropped.
							GlobalParam.skillChagePar[i] = 0;

							if(GlobalParam.skillLevel[i] == 1 ){
								skillIcon[i].color = buttonColor[1];
							}

							chageLevelLabel[i].color = levelColor[GlobalParam.skillLevel[i]];
							chageLevelTitleLabel[i].color = levelColor[GlobalParam.skillLevel[i]];
							chageLevelLabel[i].text = GlobalParam.skillLevel[i].ToString();

							soundControoler.SoundPlay(14);
						}

						skillButtonSprite[i].height = (int)(((skillMaxPt[i] - GlobalParam.skillChagePar[i] ) / skillMaxPt[i]) * 200.0f);
					}else{
						skillButtonSprite[i].height = 0;
					}
				}

			}

		}

	}

	/// <summary>
	/// Each button fires its slot only once the slot has reached level 1.
	/// </summary>
	public void SkillButton1(){
	if(GlobalParam.nowStep == GlobalParam.STEP.GAME){

		if( GlobalParam.skillLevel[0] >= 1 ){
				InstanceObj(0);
			}

		}

	}

	public void SkillButton2(){
		if(GlobalParam.nowStep == GlobalParam.STEP.GAME){
			
			if( GlobalParam.skillLevel[1] >= 1 ){
				InstanceObj(1);
			}
			
		}
	}

	public void SkillButton3(){
		if(GlobalParam.nowStep == GlobalParam.STEP.GAME){
			
			if( GlobalParam.skillLevel[2] >= 1 ){
				InstanceObj(2);
			}
			
		}
	}

	/// <summary>
	/// Heals the player or spawns the slot's prefab at the player and hands it this controller,
	/// level, slot and owner. It then either schedules another type 5 shot or resets the slot to
	/// level 0 with no charge.
	/// </summary>
	void InstanceObj(int slot){

		if( player != null ){
			
			
			if(skillParam[slot,0] == 0){
				//回復
				float plus = 0;
				// A level outside 1 to 3 leaves plus at 0, so the heal is 0.
				switch( GlobalParam.skillLevel[slot] ){
					case 1:
						plus = 1f;
						break;
						
					case 2:
						plus = 1.5f;
						break;
						
					case 3:
						plus = 2f;
						break;
				}
				player.HpHeal((int)(skillParam[slot,1] * plus));
				
			}else{

				if(!homingShotFlg){
					shotCount = 1 + GlobalParam.skillLevel[slot];
					homingShotFlg = true;
				}

                Vector3 instancePosition = player.transform.position;

                // Type 7 spawns 1.25 units above the player.
                if( skillParam[slot, 0] == 7 ){
                    instancePosition += new Vector3(0.0f, 1.25f, 0.0f); 
                }


				GameObject shotObj = Instantiate( skillObj[slot], instancePosition, skillObj[slot].transform.rotation) as GameObject;

				shotObj.GetComponent<ShotAttacks>().skillControoler = this;
				
				shotObj.GetComponent<ShotAttacks>().chageLevel = GlobalParam.skillLevel[slot];
				
				shotObj.GetComponent<ShotAttacks>().me = player.GetComponent<CharacterController>();
				
				shotObj.GetComponent<ShotAttacks>().playerFlg = true;
				
				shotObj.GetComponent<ShotAttacks>().skillIndex = slot;
				
				shotObj.GetComponent<ShotAttacks>().gameControoler = gameControoler;
 
				if(skillParam[slot,4] == 1){
					shotObj.transform.parent = player.gameObject.transform;
				}
				
			}
		
			// At level 2, shotCount starts at 3. Each call decrements it and schedules another
			// shot 0.15 s later, so four shots fire before the else branch resets the slot.
			if(skillParam[slot,0] == 5 && shotCount > 0 ){
				shotCount--;
				Invoke("CallHomingShot", 0.15f);
				// The Invoke runs 0.15 s later, so homingSlot is set well before CallHomingShot
				// reads it.
				homingSlot = slot;
			}else{
				homingShotFlg = false;
				GlobalParam.skillLevel[slot] = 0;
				GlobalParam.skillChagePar[slot] = 0;
				skillIcon[slot].color = buttonColor[0];
				chageLevelLabel[slot].color = levelColor[0];
				chageLevelTitleLabel[slot].color = levelColor[0];
				chageLevelLabel[slot].text = GlobalParam.skillLevel[slot].ToString();
			}
			

		}

		
	}

	void CallHomingShot(){
		InstanceObj(homingSlot);
	}

	/// <summary>
	/// Toggles auto mode and saves it so Start restores it on the next load.
	/// </summary>
	public void AutoButton(){
		
		if(autoMagic == 1){
			autoMagic = 0;
			autoMagicButton.GetComponent<UISprite>().color = color[1];
			autoButtonLavel.color = textColor[1];
			// Stopping by name works because CallAI is always started by its string name.
			StopCoroutine("CallAI");
		}else{
			autoMagic = 1;
			autoMagicButton.GetComponent<UISprite>().color = color[0];
			autoButtonLavel.color = textColor[0];
			StartCoroutine("CallAI");
		}
		
		PlayerPrefs.SetInt("autoMagic",autoMagic);
	}

	/// <summary>
	/// Every 0.2 s during the GAME step, heals when HP is below 70% of max. The two buff types and
	/// attacks fire when at least two enemies are alive and distance exceeds 10, when a boss battle
	/// has an enemy alive, or when areanaFlg is set.
	/// </summary>
	IEnumerator CallAI(){
		while(true){
		if(GlobalParam.nowStep == GlobalParam.STEP.GAME){

			if(healSkillFlg[0] == 1 && GlobalParam.skillLevel[healSkillFlg[1]] >= 1 && GlobalParam.PlayerNowHP < GlobalParam.PlayerMaxHP * 0.7f ){
				InstanceObj(healSkillFlg[1]);
			}

			if(DefSkillFlg[0] == 1 && GlobalParam.skillLevel[DefSkillFlg[1]] >= 1 ){
				if( ( GlobalParam.enemyAliveNum >= 2 && GlobalParam.distance > 10.0f ) || ( GlobalParam.bossBattleFlg && GlobalParam.enemyAliveNum >= 1 ) || GlobalParam.areanaFlg ){
					InstanceObj(DefSkillFlg[1]);
				}
			}

			if(ATKUPSkillFlg[0] == 1 && GlobalParam.skillLevel[ATKUPSkillFlg[1]] >= 1 ){
				if( ( GlobalParam.enemyAliveNum >= 2 && GlobalParam.distance > 10.0f ) || ( GlobalParam.bossBattleFlg && GlobalParam.enemyAliveNum >= 1 ) || GlobalParam.areanaFlg ){
					InstanceObj(ATKUPSkillFlg[1]);
				}
			}

			if(attackFlg){
				if( ( GlobalParam.enemyAliveNum >= 2 && GlobalParam.distance > 10.0f ) || ( GlobalParam.bossBattleFlg && GlobalParam.enemyAliveNum >= 1 ) || GlobalParam.areanaFlg ){

					// Slots are tried in order 0, 1, 2, and only the first charged slot of type 3
					// or above fires.
					if( GlobalParam.skillLevel[0] >= 1 && skillParam[0,0] >= 3 ){
						InstanceObj(0);
						attackFlg = false;
						Invoke("AttackFlgOn", 1.0f);
					}else if( GlobalParam.skillLevel[1] >= 1 && skillParam[1,0] >= 3 ){
						InstanceObj(1);
						attackFlg = false;
						Invoke("AttackFlgOn", 1.0f);
					}else if( GlobalParam.skillLevel[2] >= 1 && skillParam[2,0] >= 3 ){
						InstanceObj(2);
						attackFlg = false;
						Invoke("AttackFlgOn", 1.0f);
					}


				}
			}
		}

		yield return new WaitForSeconds(0.2f);
		}
	}

	void AttackFlgOn(){
		attackFlg = true;
	}

}
