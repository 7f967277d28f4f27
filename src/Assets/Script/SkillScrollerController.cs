/*
 * Feeds an EnhancedScroller with one MaterialPlate cell per entry in GetState.haveSkillDataList.
 * ShowSkillPlate stores the owning window, equip position and type, registers itself as delegate,
 * reloads, then restores the window's saved scroll offset. GetCellView copies those stored values
 * into each cell before InstancePlate fills it.
 */
using UnityEngine;
using EnhancedUI.EnhancedScroller;
using UnityEngine.UI;

public class SkillScrollerController : MonoBehaviour, IEnhancedScrollerDelegate
{
	[SerializeField]
	public EnhancedScroller m_scroller;
	[SerializeField]
	public MaterialPlate m_cellPrefab;

	SkillWindow skillWindow;
	int equipePos;
	int type;
	public void ShowSkillPlate(int _equipePos,SkillWindow _skillWindow,int _type)
	{
		skillWindow = _skillWindow;
		equipePos = _equipePos;
		type = _type;
		m_scroller.Delegate = this;

		m_scroller.ReloadData (0f);
		// Set after ReloadData so the window's saved offset replaces the position the reload
		// starts from.
		m_scroller.ScrollPosition = skillWindow.scrollPos;

	}
	public int GetNumberOfCells(EnhancedScroller scroller)
	{
		return GetState.haveSkillDataList.Count;
	}

	public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
	{
		// Every row has the same height, read from the prefab's RectTransform.
		return m_cellPrefab.GetComponent<RectTransform>().sizeDelta.y;
	}
	public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
	{
		// EnhancedScroller hands back a recycled view when one is free, so every field the cell
		// reads is reassigned here.
		MaterialPlate cellView = scroller.GetCellView(m_cellPrefab) as MaterialPlate;

		cellView.skillWindow = skillWindow;
		cellView.equipPos = equipePos;
		cellView.setting = skillWindow.setting;
		cellView.skillFlg = true;
		if (type == 1) {
			cellView.windowType = type;
		} else {
			cellView.windowType = type;
		}
		cellView.InstancePlate (dataIndex,cellIndex);

		return cellView;
	}


}
