using UnityEngine;

public class SkillDataList {

	public int skillID;
	public int kyoukakaisuu;
	public int rechageTime;
	public int rearty;
	public int level;
	public int dataIndex;
	//スキルデータ（SkillDataN の17項目）とそのインデックス
	public SkillDataList(int skillID, int kyoukakaisuu, int p2, int p3, int p4, int p5, int p6, int p7, int p8, int p9, int p10, int rechageTime, int p12, int p13, int rearty, int p15, int level, int dataIndex){
		this.skillID=skillID;
		this.kyoukakaisuu=kyoukakaisuu;
		this.rechageTime=rechageTime;
		this.rearty=rearty;
		this.level=level;
		this.dataIndex=dataIndex;
	}
}
