/*
 * Shows the sprite for its rarity when spawned. After 1.75 s, or an earlier GetTorejyar call, it
 * scales away, spawns a pickup effect and adds one box of its rarity to GlobalParam's counters. It
 * is destroyed half a second later.
 */
using UnityEngine;

public class TorejyarBox : MonoBehaviour {

	public int dropRearity = 0;

	public GameControoler gameControoler;
	public Sprite[] torejyarSprite;

	float getTime = 0;
	public bool torejyarBoxMoveFlg = false;

	float moveSpeed = 4.0f;

	public void InstanceTrejyrBox(int rearty){

		dropRearity = rearty;
		
		GetComponent<SpriteRenderer>().sprite = torejyarSprite[dropRearity];
		
		gameControoler.soundControoler.SoundPlay(16);

	}

	void Update(){

		getTime += Time.deltaTime;

		// The flag stops Update from collecting again during the half second before destruction.
		if( getTime > 1.75f && !torejyarBoxMoveFlg ){
			GetTorejyar();
			return;
		}
	}

	public void GetTorejyar(){

		torejyarBoxMoveFlg = true;

		GetComponent<TweenScale>().enabled = true;
		
		Instantiate(gameControoler.battleView.torejyarGetEff, gameObject.transform.position, gameControoler.battleView.torejyarGetEff.transform.rotation);

		// A rarity outside 0 to 2 adds to no counter.
		switch(dropRearity){
			case 0:
				GlobalParam.getTorejyarBox1++;
				break;

			case 1:
				GlobalParam.getTorejyarBox2++;
				break;
	
			case 2:
				GlobalParam.getTorejyarBox3++;
				break;
		}

		Destroy(gameObject,0.5f);

	}

}
