/*
 * Popup window that lists player units through an EnhancedScroller, acting as its delegate.
 * Opening it activates the window and reloads the scroller. The scroller then asks for one cell
 * per row of PlayerData.UnitDatas, each as tall as the prefab. Closing it hides the window and
 * clears windowOpenFlg slot 1.
 */
using UnityEngine;
using EnhancedUI.EnhancedScroller;
using UnityEngine.UI;
using DG.Tweening;

public class UnitListWindow : MonoBehaviour ,IEnhancedScrollerDelegate
{
	public SettingManerger setting;
	public EnhancedScroller m_scroller;
	public UnitChoicePlate m_cellPrefab;
	int unitID;
	int equipePos;
	int type;


	public void OpenWindow()
	{
		gameObject.SetActive (true);
		ShowPlate ();
	}

	void ShowPlate()
	{
		// The delegate must be set before ReloadData, because the reload queries these callbacks.
		m_scroller.Delegate = this;
		m_scroller.ReloadData();
	}

	public int GetNumberOfCells(EnhancedScroller scroller)
	{
		return PlayerData.UnitDatas.GetLength(0);
	}

	public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
	{
		return m_cellPrefab.GetComponent<RectTransform>().sizeDelta.y;
	}

	public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller,int dataIndex,  int cellIndex)
	{
		UnitChoicePlate cellView = scroller.GetCellView(m_cellPrefab) as UnitChoicePlate;
		cellView.setting = setting;
		// Each recycled plate is refilled by its cell index and is given the shared settings
		// first.
		cellView.ShowPlate (cellIndex);

		return cellView;
	}

	public void CloseWindow()
	{
		gameObject.SetActive (false);
		GlobalParam.windowOpenFlg [1] = false;
	}




}
