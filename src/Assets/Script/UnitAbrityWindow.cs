/*
 * Lists one unit's abilities in an EnhancedScroller. OpenWindow stores the unit, shows the stored
 * UnlockPoint, activates the window and reloads. The row count comes from UnitDatas[unit,14], and
 * each row's ability id is UnitDatas[unit,13] plus the cell index. scroolPos is applied after each
 * reload, and plates write it before opening other windows.
 */
using UnityEngine;
using System;
using EnhancedUI.EnhancedScroller;
using UnityEngine.UI;

public class UnitAbrityWindow : MonoBehaviour , IEnhancedScrollerDelegate
{
	public SettingManerger setting;
	public EnhancedScroller m_scroller;

	[SerializeField]
	public UnitAbrityPlate m_cellPrefab;
	public Text unlockPoint;
	int unitID;
	public float scroolPos = 0;
	int equipePos;
	int type;
	public void OpenWindow(int _unitID)
	{
		unitID = _unitID;
		unlockPoint.text = PlayerPrefs.GetInt ("UnlockPoint").ToString ();
		gameObject.SetActive (true);
		ShowPlate ();
	}

	void ShowPlate()
	{
		m_scroller.Delegate = this;
		m_scroller.ReloadData (0f);

		// Set after ReloadData so the saved offset replaces the reload's starting position.
		m_scroller.ScrollPosition = scroolPos;
	}
	public int GetNumberOfCells(EnhancedScroller scroller)
	{
		return PlayerData.UnitDatas [unitID, 14];
	}

	public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
	{
		return m_cellPrefab.GetComponent<RectTransform>().sizeDelta.y;
	}
	public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
	{
		UnitAbrityPlate cellView = scroller.GetCellView(m_cellPrefab) as UnitAbrityPlate;
		cellView.setting = setting;
		cellView.ShowPlate (GetUnitAbirtyID(cellIndex),unitID);

		return cellView;
	}
	//共通のabirtyID
	int GetUnitAbirtyID(int cellIndex)
	{
		// With column 13 at 21, cell 3 maps to ability id 24.
		return PlayerData.UnitDatas [unitID, 13] + cellIndex;
	}
	//ウィンドウを閉じる
	public void CloseWindow()
	{		
		gameObject.SetActive (false);
		// Frees windowOpenFlg[1], which the unit plates check before opening windows.
		GlobalParam.windowOpenFlg [1] = false;
		setting.soundController.SoundPlay (2);
	}
}
