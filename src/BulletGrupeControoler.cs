/*
 * Copies the group's shot settings onto every ShotAttacks in its array at start, adjusts each
 * shot's rotation tween or collider from the player's base shot item data, and schedules the
 * group's own removal.
 */
using UnityEngine;

/// <summary>
/// ショットの攻撃に関するスクリプト
/// </summary>
public class BulletGrupeControoler : MonoBehaviour {
	public ShotAttacks [] shotAttacks;
	public float moveSpeed;
	public float maxDistance;
	public bool playerFlg;
	public int shotType = -1;
	public int koukaNum;
	public GameControoler gameContooler;
	public int effectType;
	public int itemKind;

	Vector3 boxColliderSize = new Vector3(0.12f, 0.21f, 0.2f);

	private void Start() {
		for (int i = 0; i < shotAttacks.Length; i++) {
			shotAttacks [i].shotType = shotType;
			shotAttacks [i].playerFlg = playerFlg;
			shotAttacks [i].moveSpeed = moveSpeed;
			shotAttacks [i].maxDistance = maxDistance;
			shotAttacks [i].koukaNum = koukaNum;
			shotAttacks [i].gameControoler = gameContooler;
			shotAttacks [i].effectType = effectType;
			shotAttacks [i].itemKind = itemKind;

			// Column 16 of the player's base shot row picks the style: 0 and 2 enable a child
			// rotation tween, 1 and 3 shrink the collider (3 also enlarges the scale), and any
			// other value leaves the shot unchanged.
			switch (ItemData.ItemDatas[GlobalParam.PlayerShotBaseID, 16]) {
				case 0:
					shotAttacks [i].gameObject.GetComponentInChildren<TweenRotation>().enabled = true;
					break;
				case 1:
					shotAttacks [i].gameObject.GetComponent<BoxCollider>().size = boxColliderSize;
					break;
				case 2:
					shotAttacks [i].gameObject.GetComponentInChildren<TweenRotation> ().enabled = true;
					break;
				case 3:
					shotAttacks [i].gameObject.GetComponent<BoxCollider> ().size = boxColliderSize;
					shotAttacks [i].gameObject.transform.localScale = new Vector3 (1.75f, 2.2f, 1.5f);
					break;
			}


		}
		// The group is destroyed three seconds after Start.
		Destroy (this.gameObject, 3);
	}
}
