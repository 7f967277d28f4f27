using UnityEngine;

//リザルトの報酬の一枠
public class StageClearPlate : MonoBehaviour {

	public StageClearWindow stageClearWindow;
	public int id;

	public void ShowPlate()
	{
	}
}
