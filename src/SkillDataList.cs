using UnityEngine;

public class SkillDataList {

	public int ID;
	//セーブのインデックス
	public int skillIndex;
	public int level;
	public int rearty;
	//入手順
	public int getTime;

	public SkillDataList(int ID, int skillIndex, int level, int rearty, int getTime)
	{
		this.ID = ID;
		this.skillIndex = skillIndex;
		this.level = level;
		this.rearty = rearty;
		this.getTime = getTime;
	}

	public static int CompareLevelDesc(SkillDataList a, SkillDataList b) {
		return Compare(b, a, s => s.level);
	}

	public static int CompareLevelAsc(SkillDataList a, SkillDataList b) {
		return Compare(a, b, s => s.level);
	}

	public static int CompareReartyDesc(SkillDataList a, SkillDataList b) {
		return Compare(b, a, s => s.rearty);
	}

	public static int CompareRertyAsc(SkillDataList a, SkillDataList b) {
		return Compare(a, b, s => s.rearty);
	}

	/// <summary>
	/// Newest first.
	/// </summary>
	public static int CompareGetTimeDesc(SkillDataList a, SkillDataList b) {
		return Compare(b, a, s => s.getTime);
	}

	public static int CompareIDAsc(SkillDataList a, SkillDataList b) {
		return Compare(a, b, s => s.ID);
	}

	/// <summary>
	/// As DropItemDataList: nulls sort first, then the key ascends; the Desc forms swap a and b, so
	/// their nulls sort last.
	/// </summary>
	static int Compare(SkillDataList a, SkillDataList b, System.Func<SkillDataList, int> key) {
		if ( a == null ) {
			if ( b == null ) {
				return 0;
			}
			return -1;
		}
		if ( b == null ) {
			return 1;
		}
		return key(a).CompareTo(key(b));
	}
}
