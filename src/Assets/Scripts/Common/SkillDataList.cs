/*
 * Keeps six values of a skill's data row: skillID, kyoukakaisuu, rechageTime, rearty, level and
 * dataIndex. Each is copied straight from the constructor's argument of the same name.
 */
using UnityEngine;

public class SkillDataList {

	public int skillID;
	public int kyoukakaisuu;
	public int rechageTime;
	public int rearty;
	public int level;
	public int dataIndex;
	//スキルデータ（SkillDataN の17項目）とそのインデックス
	public SkillDataList(int skillID, int kyoukakaisuu, int skillATK, int hitBackX, int param4, int skillTime, int posX, int posY, int delayTime, int param9, int param10, int rechageTime, int param12, int hitBackY, int rearty, int param15, int level, int dataIndex){
		this.skillID=skillID;
		this.kyoukakaisuu=kyoukakaisuu;
		this.rechageTime=rechageTime;
		this.rearty=rearty;
		this.level=level;
		this.dataIndex=dataIndex;
	}
}
