using UnityEngine;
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

	public void OpenWindow(int _equipPos, int _type)
	{
		equipPos = _equipPos;
		type = _type;
		gameObject.SetActive(true);
		if (type == 3) {
			GetState.GetMaterialDataList (-1, true);
		} else {
			GetState.GetMaterialDataList (equipPos, false);
		}
		ShowPlate (GetState.haveMaterialDataList);
	}

	void ShowPlate(List<MaterialDataList> list)
	{
		dataList = list;
		m_scroller.Delegate = this;
		m_scroller.ReloadData (0f);
	}

	public int GetNumberOfCells(EnhancedScroller scroller)
	{
		return dataList.Count;
	}

	public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
	{
		return m_cellPrefab.GetComponent<RectTransform>().sizeDelta.y;
	}

	public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
	{
		MaterialPlate cellView = scroller.GetCellView(m_cellPrefab) as MaterialPlate;
		cellView.setting = setting;
		cellView.equipPos = equipPos;
		cellView.windowType = type;
		cellView.InstanceItemPlate (dataList [dataIndex], dataIndex);

		return cellView;
	}

	public void CloseMaterialWindow(bool seFlg)
	{
		gameObject.SetActive(false);
		GlobalParam.windowOpenFlg [0] = false;
		if (seFlg) {
			setting.soundController.SoundPlay (2);
		}
		setting.homeControoler.OpenMaterialEquipeWindow (false);
	}
}
