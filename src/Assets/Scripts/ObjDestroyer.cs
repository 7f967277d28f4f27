/*
 * Drives floor generation as the player moves right. posX holds the furthest player x seen so far.
 * When a new furthest x plus 2 passes nextFloorGeneratePos, one floor is built and that threshold
 * moves forward by nextFloorGenerateMargin.
 */
using UnityEngine;

public class ObjDestroyer : MonoBehaviour
{


    public SettingManerger         setting;
    
    public float                   nextFloorGenerateMargin;

    private Transform              _tramsform;          //自身のTramsform
	private float posX;
	private float nextFloorGeneratePos;

	public  void Start()
    {
        _tramsform = gameObject.transform;
    }

	private void Update()
    {

	 	if (posX < setting.playerObj.transform.position.x)
        {
         

			//ゴールの床の先は作らない（FloorBuilderと同じ）
			if (GlobalParam.floorCount > setting.floorBuilder.maxStageNum && GlobalParam.battleZoneFlg == false)
			{
				// Returning before posX is updated means this check runs again on every later
				// forward step.
				return;
			}

			posX = setting.playerObj.transform.position.x;

			Debug.Log (setting.playerObj.transform.position.x +" + "+nextFloorGeneratePos);
			// With the threshold at 5, the player reaching x = 3.1 builds a floor and moves it to
			// 5 + margin; at most one floor is built per frame.
			if (setting.playerObj.transform.position.x  + 2 > nextFloorGeneratePos)
			{
				setting.floorBuilder.FloorGenerate ();
				nextFloorGeneratePos += nextFloorGenerateMargin;
			}
				
			



        }
		
    }
    
}
