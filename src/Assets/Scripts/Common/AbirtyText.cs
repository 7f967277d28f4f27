using UnityEngine;

//スキルとアビリティの説明文を作る
public static class AbirtyText {

	public static int tmpUnitID;

	public static string BuildSkillText(int skillIndex, int[] data)
	{
		return string.Empty;
	}

	public static string BuildAbirtyText(int abirtyID, int value, bool unitFlg)
	{
		return string.Empty;
	}
}
