/*
 * Pairs an item's table ID with the index of its saved record.
 */
using UnityEngine;

public class ItemDataList {

	public int ID;
	//セーブのインデックス
	public int itemIndex;

	public ItemDataList(int ID, int itemIndex)
	{
		this.ID = ID;
		this.itemIndex = itemIndex;
	}
}
