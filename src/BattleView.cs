using UnityEngine;

/// <summary>
/// What the battle's view places: the effect of a picked-up chest (TorejyarBox).
/// </summary>
public class BattleView : MonoBehaviour {

	public GameObject torejyarGetEff;
}
