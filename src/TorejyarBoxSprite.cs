/*
 * Treasure box shown in the UI. InstanceTrejyrBox either tweens the box 90 units down from a
 * random horizontal offset and opens it 1.5 s later, or opens it at once. OpenTorejar rolls a
 * skill, an item or a ticket (ID 10000) and generates and stores it. It spawns a DropItemMove icon
 * carrying the result and sells the reward at once when its rarity is below the AutoSellFlg
 * setting. InstanceGoldTrejyrBox and OpenGoldTorejar only animate the box, play a sound and
 * destroy it.
 */
using UnityEngine;

public class TorejyarBoxSprite : MonoBehaviour {

	public int dropRearity = 0;

	public GameControoler gameControoler;
	public ResultControoler resultControoler;
	public StockCkecker stockChecker;
	public GameObject getItemIcon;

	GameObject itemObj;


	public bool notDestroyFlg;

	public SoundController soundControoler;

	public int areaNum = 0;

	bool dropFlg;
	bool newFlg;

	public int StartMissionID = 0;

	void Start () {
		// In the Home scene the sprite name from the scene is kept.
		if(Application.loadedLevelName != "Home"){
			GetComponent<UISprite>().spriteName = "TorejyarBox-" + dropRearity;
		}
	}

	public void InstanceTrejyrBox(bool _dropFlg, bool _newFlg){

		dropFlg = _dropFlg;
		newFlg = _newFlg;

		if(dropFlg){

			float xOffset = Random.Range(-50.5f,50.5f);


			GetComponent<TweenPosition>().SetEndToCurrentValue();
			GetComponent<TweenPosition>().from = new Vector3(gameObject.transform.position.x+xOffset, gameObject.transform.position.y, gameObject.transform.position.z);
			GetComponent<TweenPosition>().to = new Vector3(gameObject.transform.position.x+xOffset, gameObject.transform.position.y -  90, gameObject.transform.position.z);
			GetComponent<TweenPosition>().PlayForward();

			// Opening waits 1.5 s after the fall tween starts.
			Invoke("OpenTorejar",1.5f);

		}else{
			OpenTorejar();
		}

	}

	void OpenTorejar(){

		// Each call appends "-op" to whatever name the sprite has.
		GetComponent<UISprite>().spriteName = GetComponent<UISprite>().spriteName + "-op";	

		soundControoler.SoundPlay(4);
		
		int getID = -1;
		int getRearity = -1;
		int getIndex = -1;

		// Integer Random.Range excludes the max, so rand is 0 to 6 and a skill drops one time in
		// seven.
		int rand = Random.Range(0,7);
		bool skillFlg = false;

		if( rand == 0){
			getID = GetDoropItem.GetDropSkillID( dropRearity, areaNum );
			getRearity = GetDoropItem.GetItemRearty( dropRearity );
			getIndex = ItemDataGenerate.SkillGenerate( getID, getRearity, StartMissionID );
		
			skillFlg = true;
			GlobalParam.skillHaveNum++;

			// The count is checked after generation, so the flag is set once storage reaches the
			// shown maximum.
			if( GetState.HaveSkillDataList.Count >= GlobalParam.maxHaveSkillNumShow ){
				GlobalParam.SkillOverFlg = true;
			}

		}else{

			// Only rarity 2 boxes outside the arena can give the ticket, with a chance of 1 in 20
			// on the non-skill roll.
			if( dropRearity == 2 && !GlobalParam.areanaFlg ){
				int rand2 = Random.Range(0,20);
			
				if( rand2 == 0 ){
					getID = 10000;				
				}
			}

			if( getID != 10000 ){
				getID = GetDoropItem.GetDropItemID( dropRearity, areaNum );
			}

			if(getID != 10000){

				// A column 14 value of 1 forces rarity 5 and skips the rarity roll.
				if(ItemData.ItemDatas[getID,14] == 1){
					getRearity = 5;
				}else{
					getRearity = GetDoropItem.GetItemRearty( dropRearity );
				}
				
				getIndex = ItemDataGenerate.ItemGenerate( getID, getRearity, StartMissionID );
				
				GlobalParam.itemHaveNum++;

				if( GetState.haveItemDataList.Count >= GlobalParam.maxHaveItemNumShow ){
					GlobalParam.ItemOverFlg = true;
				}
			}else{
				// The ticket gets rarity 4 and no stored entry, so getIndex stays -1.
				getRearity = 4;			
				PlayerPrefs.SetInt ("EXDungeonCiket",PlayerPrefs.GetInt("EXDungeonCiket") + 1);
			}
		}

		itemObj = Instantiate(getItemIcon, gameObject.transform.position, gameObject.transform.rotation) as GameObject;
		itemObj.transform.parent = gameObject.transform;
		itemObj.transform.localScale = new Vector3(1,1,1);
		itemObj.GetComponent<DropItemMove>().ID = getID;
		itemObj.GetComponent<DropItemMove>().dataIndex = getIndex;
		itemObj.GetComponent<DropItemMove>().rearty = getRearity;
		itemObj.GetComponent<DropItemMove>().dropFlg = dropFlg;
		itemObj.GetComponent<UISprite>().depth = GetComponent<UISprite>().depth + 1;
		itemObj.GetComponent<DropItemMove>().notDestroyFlg = notDestroyFlg;
		itemObj.GetComponent<DropItemMove>().resultControoler = resultControoler;
		itemObj.GetComponent<DropItemMove>().stockChecker = stockChecker;
		itemObj.GetComponent<DropItemMove>().skillFlg = skillFlg;

		// Rarity 4 and 5, the ticket included, play an extra sound.
		if( getRearity > 3 ){
			soundControoler.SoundPlay(5);
		}


		// With notDestroyFlg the box stays. Otherwise a dropped box goes 2.0 s after opening and
		// any other box goes after 2.5 s.
		if(!notDestroyFlg){
			if(dropFlg){
				Destroy(gameObject,2.0f);
			}else{
				Destroy(gameObject,2.5f);
			}
		}

		int autoSellFlg = PlayerPrefs.GetInt("AutoSellFlg");

		// Integer division, e.g. mission 25 with maxMissonNum 10 gives round 2.
		int raound = StartMissionID / GlobalParam.maxMissonNum;

		// Sells only when rarity is strictly below the setting, so 0 sells nothing; a ticket is kept.
		if( autoSellFlg > getRearity && getID != 10000 ){

			if( skillFlg ){

				// A column 4 value of 10 in round 2 gives 40. Rarity 3 adds (40 * 9) / 2 = 180 for
				// 220, and the 13.5% extra adds 29, for 249.
				int getPrice = 20 + SkillData.SkillRaoundDatas[ getID, 4 ] * raound;

				getPrice += (int)(( getPrice * getRearity * getRearity ) / 2f);

				
				getPrice += (int)( getPrice * 0.135f );

				GlobalParam.haveGold += getPrice;

				PlayerPrefs.SetString("HaveGold",GlobalParam.haveGold.ToString());

				itemObj.GetComponent<DropItemMove>().sellPrice = getPrice;

				// The icon's index is cleared and the saved entry deleted, undoing the count added
				// above.
				itemObj.GetComponent<DropItemMove>().dataIndex = -1;

				PlayerPrefs.DeleteKey( "SkillData" + getIndex );
				GlobalParam.skillHaveNum--;

			}else{
				// Items price from column 15 plus the round table row chosen by column 18, times
				// round, then take the same rarity bonus without the 13.5% extra.
				int getPrice = ItemData.ItemDatas[getID,15] + ItemData.RaoundData[ ItemData.ItemDatas[getID,18],4 ] * raound;
	

				getPrice += (int)(( getPrice * getRearity * getRearity ) / 2f);
				
				GlobalParam.haveGold += getPrice;
				
				PlayerPrefs.SetString("HaveGold",GlobalParam.haveGold.ToString());
				
				itemObj.GetComponent<DropItemMove>().sellPrice = getPrice;

				itemObj.GetComponent<DropItemMove>().dataIndex = -1;
				
				PlayerPrefs.DeleteKey("ItemData" + getIndex);
				GlobalParam.itemHaveNum--;

			}
		}


	}

	public void InstanceGoldTrejyrBox(bool _dropFlg){
	
		dropFlg = _dropFlg;

		GetComponent<UISprite>().spriteName = "TorejyarBox-" + dropRearity;

		if(dropFlg){
		
			GetComponent<TweenPosition>().SetEndToCurrentValue();
			// The box falls from 100 units above its end position.
			GetComponent<TweenPosition>().from = new Vector3(GetComponent<TweenPosition>().to.x, GetComponent<TweenPosition>().to.y + 100, GetComponent<TweenPosition>().to.z);

			GetComponent<TweenPosition>().PlayForward();
		}


		// The box opens 2 s after setup whether or not it drops.
		Invoke("OpenGoldTorejar",2.0f);

	}

	void OpenGoldTorejar(){

		GetComponent<UISprite>().spriteName = GetComponent<UISprite>().spriteName + "-op";	
		
		GameObject.FindWithTag("SoundController").SendMessage("SoundPlay", 26);

		if(dropFlg){
			Destroy(gameObject,2.0f);
		}else{
			Destroy(gameObject,2.5f);
		}
	}

	/// <summary>
	/// Removes only the spawned icon and leaves the box.
	/// </summary>
	void DellItemObj(){
		Destroy(itemObj);
	}
	
	/// <summary>
	/// Removes the icon and the box together.
	/// </summary>
	void DestroyBox(){
		Destroy(itemObj);
		Destroy(gameObject);
	}
}
