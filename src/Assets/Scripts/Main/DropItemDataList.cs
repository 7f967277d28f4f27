/*
 * A plain record pairing an ID with two integer values, plus comparison methods for sorting lists
 * of these records by ID.
 */
using UnityEngine;

public class DropItemDataList {

	public int ID;
	public int syuukaiNum;
	public int Par;
	// Use this for initialization
	public DropItemDataList(int ID, int Par,int syuukaiNum){
		this.ID=ID;
		this.syuukaiNum=syuukaiNum;
		this.Par=Par;
	}
	/// <summary>
	/// Sorts ascending by ID, with null entries first.
	/// </summary>
	public static int CompareIDAsc(DropItemDataList a, DropItemDataList b){
		if (a == null) {
			if (b == null) {
				return 0;
			} else {
				return -1;
			}
		}
		if (b == null) {
			return 1;
		}
		return a.ID.CompareTo(b.ID);
	}

	/// <summary>
	/// Sorts descending by ID, with null entries last.
	/// </summary>
	public static int CompareIDDesc(DropItemDataList a, DropItemDataList b){
		if (a == null) {
			if (b == null) {
				return 0;
			} else {
				return 1;
			}
		}
		if (b == null) {
			return -1;
		}
		return b.ID.CompareTo(a.ID);
	}
}
