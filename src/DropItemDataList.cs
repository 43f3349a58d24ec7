/*
 * Holds an ID and a Par value, with two comparison methods for sorting by ID: the ascending one
 * puts nulls first, the descending one puts them last.
 */
using UnityEngine;

public class DropItemDataList {

	public int ID;
	public int Par;

	public DropItemDataList(int ID, int Par)
	{
		this.ID = ID;
		this.Par = Par;
	}

	public static int CompareIDAsc(DropItemDataList a, DropItemDataList b) {
		if ( a == null ) {
			if ( b == null ) {
				return 0;
			}
			return -1;
		}
		if ( b == null ) {
			return 1;
		}
		// Descの場合は返す値の符号を逆にすればいい。
		return a.ID.CompareTo(b.ID);
	}
	
	public static int CompareIDDesc(DropItemDataList a, DropItemDataList b) {
		if ( a == null ) {
			if ( b == null ) {
				return 0;
			}
			return 1;
		}
		if ( b == null ) {
			return -1;
		}
		// Descの場合は返す値の符号を逆にすればいい。
		return b.ID.CompareTo(a.ID);
	}
}
