/*
 * An item list shown through an EnhancedScroller, with this class as its delegate. OpenWindow
 * records the equip slot and mode. Mode 2 writes a text summary of this run's finds. Other modes
 * have GetState fill haveMaterialDataList, with every entry for the smithy or the slot's entries
 * otherwise, and then reload the scroller. The scroller calls back for the count, the row height
 * and each cell.
 */
using UnityEngine;
using UnityEngine.UI;
using EnhancedUI.EnhancedScroller;
using System.Collections.Generic;

//装備品の一覧窓
public class MaterialWindow : MonoBehaviour, IEnhancedScrollerDelegate {

	public SettingManerger setting;
	public bool CheckitemFlg;
	public EnhancedScroller m_scroller;
	public MaterialPlate m_cellPrefab;
	public EpuipeYesNoWindow epuipeYesNoWindow;
	List<MaterialDataList> dataList;
	int equipPos;
	//一覧の種類 0:装備 2:リザルト 3:鍛冶屋
	int type;
	public Text getItemText;

	public void OpenWindow(int _equipPos, int _type)
	{
		equipPos = _equipPos;
		type = _type;
		gameObject.SetActive(true);
		// Mode 2 skips the scroller, so dataList and the cells keep whatever they last held.
		if (type == 2) {
			ShowFinds ();
			return;
		}
		if (type == 3) {
			// GetMaterialDataList must run first, because haveMaterialDataList is read right after
			// it.
			GetState.GetMaterialDataList (-1, true);
		} else {
			GetState.GetMaterialDataList (equipPos, false);
		}
		ShowPlate (GetState.haveMaterialDataList);
	}

	void ShowPlate(List<MaterialDataList> list)
	{
		dataList = list;
		// The delegate must be set before ReloadData, which asks it for the cells.
		m_scroller.Delegate = this;
		m_scroller.ReloadData (0f);
	}

	public int GetNumberOfCells(EnhancedScroller scroller)
	{
		return dataList.Count;
	}

	public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
	{
		// Every row takes the prefab's height.
		return m_cellPrefab.GetComponent<RectTransform>().sizeDelta.y;
	}

	public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
	{
		MaterialPlate cellView = scroller.GetCellView(m_cellPrefab) as MaterialPlate;
		cellView.setting = setting;
		// The cell gets its context before InstanceItemPlate fills it.
		cellView.equipPos = equipPos;
		cellView.windowType = type;
		cellView.InstanceItemPlate (dataList [dataIndex], dataIndex);

		return cellView;
	}

	//今回の冒険で手に入れた物
	void ShowFinds()
	{
		string[] stoneName = { "強化石の欠片", "強化石", "上質な強化石" };
		getItemText.text = string.Empty;
		for (int i = 0; i < GetState.getMaterialDataList.Count; i++) {
			MaterialDataList data = GetState.getMaterialDataList [i];
			if (data.ATK == -20000) {
				getItemText.text += stoneName [data.ID] + "\n";
			} else if (data.ATK == -10000) {
				getItemText.text += PlayerData.SkillNameJp [data.ID] + "\n";
			} else {
				getItemText.text += "Lv." + data.Level + " " + ItemData.ItemNameJp [data.ID] + "\n";
			}
		}
	}

	public void CloseMaterialWindow(bool seFlg)
	{
		gameObject.SetActive(false);
		GlobalParam.windowOpenFlg [0] = false;
		if (seFlg) {
			setting.soundController.SoundPlay (2);
		}
		// Other modes go back to the equip window without a sound. A result closed with
		// CheckitemFlg false goes home. With CheckitemFlg true it reopens the game-over window
		// only in the GAMEOVER step, and otherwise does nothing more.
		if (type != 2) {
			setting.homeControoler.OpenMaterialEquipeWindow (false);
		} else if (!CheckitemFlg) {
			//リザルトを閉じたら街へ帰る
			setting.gameControoler.BackHomeButton ();
		} else if (GlobalParam.nowStep == GlobalParam.STEP.GAMEOVER) {
			//ゲームオーバー中に見ただけなら、ゲームオーバーの窓に戻す
			setting.gameControoler.gameOverWindow.SetActive (true);
		}
	}
}
