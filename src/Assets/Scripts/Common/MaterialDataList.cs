/*
 * A plain record of one item-list entry, its fields set from the constructor's arguments in the
 * same order.
 */
using UnityEngine;

public class MaterialDataList {

	public int ID;
	/// <summary>
	/// ATK also serves as a marker: MaterialWindow.ShowFinds reads -20000 as an enhancement stone
	/// and -10000 as a skill, and then uses ID to index the stone or skill names instead of
	/// ItemData.
	/// </summary>
	public int ATK;
	public int DEF;
	public int param1;
	public int param2;
	public int param3;
	public int Sp_id1;
	public int Sp_id_kouka1;
	public int Sp_id2;
	public int Sp_id_kouka2;
	public int Sp_id3;
	public int Sp_id_kouka3;
	public int rearty;
	public int Level;
	public int getNum;
	public int dataIndex;
	public int kyoukakaisuu;
	//アイテムデータ（ItemDataN の並び）をそのまま持つ
	public MaterialDataList(int ID, int ATK, int DEF, int param1, int param2, int param3, int Sp_id1, int Sp_id_kouka1, int Sp_id2, int Sp_id_kouka2, int Sp_id3, int Sp_id_kouka3, int rearty, int Level, int getNum, int dataIndex, int kyoukakaisuu){
		this.ID=ID;
		this.ATK=ATK;
		this.DEF=DEF;
		this.param1=param1;
		this.param2=param2;
		this.param3=param3;
		this.Sp_id1=Sp_id1;
		this.Sp_id_kouka1=Sp_id_kouka1;
		this.Sp_id2=Sp_id2;
		this.Sp_id_kouka2=Sp_id_kouka2;
		this.Sp_id3=Sp_id3;
		this.Sp_id_kouka3=Sp_id_kouka3;
		this.rearty=rearty;
		this.Level=Level;
		this.getNum=getNum;
		this.dataIndex=dataIndex;
		this.kyoukakaisuu=kyoukakaisuu;
	}
}
