/*
 * Feeds an EnhancedScroller one DungeonPlate for each reachable floor and acts as its delegate;
 * opening the window reloads the list.
 */
using UnityEngine;
using EnhancedUI.EnhancedScroller;

public class DungeonControoler : MonoBehaviour, IEnhancedScrollerDelegate {

	public SettingManerger setting;

	public EnhancedScroller m_scroller;
	public DungeonPlate m_cellPrefab;

	int equipePos;
	int type;

	public void OpenDungeonWindow(){
		gameObject.SetActive (true);

		ShowPlate ();
	}

	void ShowPlate(){
		// The delegate must be set before ReloadData, which calls back into the three methods
		// below.
		m_scroller.Delegate = this;
		m_scroller.ReloadData ();
	}

	public int GetNumberOfCells(EnhancedScroller scroller)
	{
		return GetMaxDungeonNum ();
	}

	public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
	{
		return m_cellPrefab.GetComponent<RectTransform>().sizeDelta.y;
	}

	public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
	{
		DungeonPlate cellView = scroller.GetCellView(m_cellPrefab) as DungeonPlate;
		cellView.setting = setting;
		// Cells run newest first: with 5 cells, dataIndex 0 gets floor index 4 and the last cell
		// gets 0.
		cellView.ShowPlate (GetMaxDungeonNum()-(1+dataIndex));
		return cellView;
	}

	int GetMaxDungeonNum(){
		// LastClearArea 3 gives 5 cells, floors 0 to 4; with no saved key, only one cell.
		int maxNum = PlayerPrefs.GetInt ("LastClearArea") + 2;

		if (!PlayerPrefs.HasKey ("LastClearArea")) {

			maxNum = 1;
		}

		return maxNum;
	}
}
