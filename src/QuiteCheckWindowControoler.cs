/*
 * Confirmation window for equipping an item on a unit. WindowOpen stores the unit, item and slot
 * values, asks the question in Japanese or English, and shows current stats next to after-equip
 * stats. Each pair of labels gets the old value, the new value and a signed, coloured difference.
 * The buttons depend on WindowOpen having run first, since YesButton passes the stored values to
 * UnitDetealWindow.SetQuiteItem.
 */
using UnityEngine;

public class QuiteCheckWindowControoler : MonoBehaviour
{

	/// <summary>
	/// Read in pairs from index 0 to 9: even entries get the current value and odd entries the
	/// after-equip value with its difference, so at least ten labels are needed.
	/// </summary>
	public UILabel[] text;

	public UnitDetealWindow unitDetealWindow;

	/// <summary>
	/// Indices 0, 1 and 2 are applied to the after-equip label, with index 2 for an unchanged stat;
	/// which of 0 or 1 marks a rise depends on the stat.
	/// </summary>
	public Color[] color;

	public SoundController soundContorooler;

	public UILabel titleText;

	Color defaltColor;

	int itemIndex;

	int itemPos;

	int changeUnitID;

	int unitID;

	int pos;

	/// <summary>
	/// itemIndex here is a position in GetState.haveItemDataList, not an item ID, and YesButton
	/// reuses it.
	/// </summary>
	public void WindowOpen (int _unitID, int afterItemID, int _itemPos, int _pos)
	{
		//自身のパラメータを格納
		itemIndex = afterItemID;
		itemPos = _itemPos;
		unitID = _unitID;
		pos = _pos;
		Debug.Log ("itemIndex " + itemIndex);
		//装備するか聞く
		if (GlobalParam.langage == 0) {
			titleText.text = ItemData.ItemNameJp [GetState.haveItemDataList [itemIndex].ID] + "を装備しますか？";
		} else {
			titleText.text = "Equip " + ItemData.ItemNameEn [GetState.haveItemDataList [itemIndex].ID] + " ?";
		}

		//パラメータ表示

		int unitlevel = PlayerPrefs.GetInt ("unitLevel" + unitID);
		// Both calls use the level saved under "unitLevel{unitID}"; only the second passes true
		// with the item position and slot, which yields the after-equip stats.
		int[] nowArry = GetState.GetUnitParam (false, -1, -1, unitlevel, true, unitID, pos);
		int[] afterArry = GetState.GetUnitParam (true, itemPos, itemIndex, unitlevel, true, unitID, pos);

		// Elements 1 and 2 are whole numbers, and a rise gets color[0] and a drop color[1].
		text [0].text = nowArry [1].ToString ();
		text [1].text = afterArry [1].ToString ();

		if (nowArry [1] < afterArry [1]) {
			text [1].color = color [0];
			text [1].text += "(+" + (afterArry [1] - nowArry [1]) + ")";
		}
		if (nowArry [1] > afterArry [1]) {
			text [1].color = color [1];
			text [1].text += "(-" + (nowArry [1] - afterArry [1]) + ")";
		}
		if (nowArry [1] == afterArry [1]) {
			text [1].color = color [2];
		}
			
		text [2].text = nowArry [2].ToString ();
		text [3].text = afterArry [2].ToString ();

		if (nowArry [2] < afterArry [2]) {
			text [3].color = color [0];
			text [3].text += "(+" + (afterArry [2] - nowArry [2]) + ")";
		}
		if (nowArry [2] > afterArry [2]) {
			text [3].color = color [1];
			text [3].text += "(-" + (nowArry [2] - afterArry [2]) + ")";
		}
		if (nowArry [2] == afterArry [2]) {
			text [3].color = color [2];
		}

		// Element 3 is in hundredths and coloured the other way round, so a drop gets color[0]:
		// 150 now and 125 after shows 1.50 and 1.25(-0.25).
		text [4].text = (nowArry [3] / 100f).ToString ("f2");
		text [5].text = (afterArry [3] / 100f).ToString ("f2");

		if (nowArry [3] > afterArry [3]) {
			text [5].color = color [0];
			text [5].text += "(-" + ((nowArry [3] - afterArry [3]) /100f).ToString("f2") + ")";
		}
		if (nowArry [3] < afterArry [3]) {
			text [5].color = color [1];
			text [5].text += "(+" + ((afterArry [3] - nowArry [3]) /100f).ToString("f2") + ")";
		}
		if (nowArry [3] == afterArry [3]) {
			text [5].color = color [2];
		}

		// Elements 4 and 5 are in tenths (35 shows as 3.5), and a rise gets color[0].
		text [6].text = (nowArry [4] /10f).ToString ("f1");
		text [7].text = (afterArry [4] /10f).ToString ("f1");

		if (nowArry [4] > afterArry [4]) {
			text [7].color = color [1];
			text [7].text += "(-" + ((nowArry [4] - afterArry [4])/10f).ToString("f1") + ")";
		}
		if (nowArry [4] < afterArry [4]) {
			text [7].color = color [0];
			text [7].text += "(+" + ((afterArry [4] - nowArry [4])/10f).ToString("f1") + ")";
		}
		if (nowArry [4] == afterArry [4]) {
			text [7].color = color [2];
		}

		text [8].text = (nowArry [5] /10f).ToString ("f1");
		text [9].text = (afterArry [5] /10f).ToString ("f1");

		if (nowArry [5] > afterArry [5]) {
			text [9].color = color [1];
			text [9].text += "(-" + ((nowArry [5] - afterArry [5])/10f).ToString("f1") + ")";
		}
		if (nowArry [5] < afterArry [5]) {
			text [9].color = color [0];
			text [9].text += "(+" + ((afterArry [5] - nowArry [5])/10f).ToString("f1") + ")";
		}
		if (nowArry [5] == afterArry [5]) {
			text [9].color = color [2];
		}

		//SE
		soundContorooler.SoundPlay (0);


	}

	/// <summary>
	/// Passes the stored entry's itemIndex field, slot and position on, then sets
	/// GlobalParam.WindowOpenCount to 0 outright, while NoButton only lowers it by one.
	/// </summary>
	public void YesButton ()
	{
		//装備を外す
		unitDetealWindow.SetQuiteItem (GetState.haveItemDataList [itemIndex].itemIndex,itemPos,pos);
		//windowを閉じる
		gameObject.SetActive (false);
		//WindowOpenCountをへらす
		GlobalParam.WindowOpenCount = 0;
		soundContorooler.SoundPlay (9);
	}

	public void NoButton ()
	{
		//windowを閉じる
		gameObject.SetActive (false);
		//WindowOpenCountをへらす
		GlobalParam.WindowOpenCount--;
		soundContorooler.SoundPlay (3);
	}
}
