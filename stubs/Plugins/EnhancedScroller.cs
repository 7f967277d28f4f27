// Stand-in for the EnhancedScroller plug-in: lays every cell the delegate gives under the scroller (no recycling).
using System.Collections.Generic;
using UnityEngine;

namespace EnhancedUI.EnhancedScroller
{
	public interface IEnhancedScrollerDelegate
	{
		int GetNumberOfCells(EnhancedScroller scroller);

		float GetCellViewSize(EnhancedScroller scroller, int dataIndex);

		EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex);
	}

	public class EnhancedScrollerCellView : MonoBehaviour
	{
	}

	public class EnhancedScroller : MonoBehaviour
	{
		public readonly List<EnhancedScrollerCellView> Cells = new List<EnhancedScrollerCellView>();

		public IEnhancedScrollerDelegate Delegate { get; set; }
		public float ScrollPosition { get; set; }

		// The old cells go at once from view and at the frame's end from the scene.
		public void ReloadData(float scrollPositionFactor = 0f)
		{
			foreach (var old in Cells)
			{
				old.gameObject.SetActive(false);
				Destroy(old.gameObject);
			}
			Cells.Clear();
			float size = 0f;
			for (int i = 0, count = Delegate.GetNumberOfCells(this); i < count; i++)
			{
				size += Delegate.GetCellViewSize(this, i);
				var cell = Delegate.GetCellView(this, i, i);
				cell.transform.SetParent(transform, false);
				cell.gameObject.SetActive(true);
				Cells.Add(cell);
			}
			ScrollPosition = scrollPositionFactor * size;
		}

		public EnhancedScrollerCellView GetCellView(EnhancedScrollerCellView cellPrefab) => Instantiate(cellPrefab);
	}
}
