/*
 * Randomly picks the weather once at start, only when the PlayerPrefs value "ClearDansion" is
 * above 0. It first zeroes both weather globals, then sets scene objects, the material and those
 * globals for one of five outcomes.
 */
using UnityEngine;

public class WetherControoler : MonoBehaviour {

	public Material[] wetherMaterials;
	public MeshRenderer wetherMaterial;
	
	//晴れているときに移動するためのオブジェクト
	public WetherObjMove wetherObjMove;
	
	//雨用
	public GameObject rainObj;
	
	//雨用以下のオブジェクト
	public GameObject rainSprite;
	//晴れ用
	public GameObject fineObj;
	
	private int wetherId;
	void Start () {
		if(PlayerPrefs.GetInt("ClearDansion")>0)
		{
			// Both values are reset first, so any branch that sets only one of them leaves the
			// other at 0.
			GlobalParam.wetherDropBunas=0;
			GlobalParam.wetherReaMonsterApper=0;
		
			// Random.Range(0,100) returns 0–99, giving chances of 10, 65, 13, 7 and 5 percent for
			// ids 0–4. For example, a roll of 90 falls in the 88–94 band and selects id 3.
			int rand=Random.Range(0,100);
			//晴れ
			if(rand<10)
			{
				//天気配列の何番目の画像を設定するか
				wetherId=0;
				//移動させない
				wetherObjMove.dontMoveFlg=true;
				//晴れ用セット
				fineObj.SetActive(true);
				//3Dの天気オブジェクトを消す
				wetherMaterial.gameObject.SetActive(false);
			
				GlobalParam.wetherDropBunas=5;
			}
			//雨多め
			else if(rand<75)
			{
				wetherId=1;
				wetherMaterial.material=wetherMaterials[wetherId];
			
				GlobalParam.wetherReaMonsterApper=1;
			}
			//雨少し
			else if (rand<88)
			{
				wetherId=2;
				GlobalParam.wetherReaMonsterApper=3;
				wetherMaterial.material=wetherMaterials[wetherId];
			}
			//雷強
			else if (rand<95)
			{
				// Id 3 assigns no material and hides the 3D weather renderer, using the rain
				// objects instead.
				wetherId=3;
				GlobalParam.wetherDropBunas=3;
				GlobalParam.wetherReaMonsterApper=5;
				rainObj.SetActive(true);
				wetherMaterial.gameObject.SetActive(false);
				rainSprite.SetActive(true);
				
				
			}
			else
			{
				wetherId=4;
				GlobalParam.wetherDropBunas=5;
				GlobalParam.wetherReaMonsterApper=7;
				rainObj.SetActive(true);
				rainSprite.SetActive(true);
				wetherMaterial.material=wetherMaterials[wetherId];
			}
		}
	
	}
	
}
