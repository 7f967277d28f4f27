/*
 * Shows its reward slot only while id is below the window's rewordNum.
 */
using UnityEngine;

//リザルトの報酬の一枠
public class StageClearPlate : MonoBehaviour {

	public StageClearWindow stageClearWindow;
	public int id;

	public void ShowPlate()
	{
		//報酬の数だけ枠を出す
		gameObject.SetActive(id < stageClearWindow.rewordNum);
	}
}
