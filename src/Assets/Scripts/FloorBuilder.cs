/*
 * Builds a side-scrolling level out of floor prefabs loaded from Resources and lays them along x
 * as the player moves. Awake picks battle zone or stage mode. It loads the default, goal and
 * rash-room floors, the backgrounds parented to the camera and one prefab array per level, builds
 * the ordered list of level numbers and places three floors at the start. Update follows the
 * player's furthest x and calls FloorGenerate each time it passes nextFloorGeneratePos, which then
 * moves on by floorMargin. FloorGenerate places floor number GlobalParam.floorCount at floorCount
 * * floorMargin + Xpos and then raises the count, so the count is both the floor's position and
 * its index into getFloorDataList.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
public class FloorBuilder : MonoBehaviour {

	/// <summary>
	/// Reset to 0 in Awake and, in stage mode, rebuilt as the total floor count of the chosen
	/// FloorDatas row; in battle zone mode it stays 0.
	/// </summary>
	public int maxStageNum=10;

	public SettingManerger setting;
	
	public GameObject[] floor_Level0;
	public GameObject[] floor_Level1;
	public GameObject[] floor_Level2;
	public GameObject[] floor_Level3;
	public GameObject[] floor_Level4;
	public GameObject[] floor_Level5;

	public GameObject defaltFloor;
	public GameObject GoalFloor;
	public GameObject rashRoom;
	public GameObject[] torejyarBox;

	public Transform mainCamera;
	public Color[] skyBoxColor;

	/// <summary>
	/// Width of one floor segment: sets both the spacing between floors and how far each generation
	/// trigger moves.
	/// </summary>
	public float floorMargin;
	public float yPos;
	public float Xpos;
	
	private Transform _tramsform;
	/// <summary>
	/// Furthest x the player has reached; moving back left triggers nothing.
	/// </summary>
	private float posX;
	private float nextFloorGeneratePos;
	
	/// <summary>
	/// Makes sure at most one rash room is placed per stage.
	/// </summary>
	private bool rashRoomFlg;
	private int battleZoneObjNum=13;
	
	/// <summary>
	/// One entry per normal floor, each a level number paired with a random value in 0..9999;
	/// FloorGenerate reads it by floorCount.
	/// </summary>
	private List<FloorDataList> getFloorDataList=new List<FloorDataList>();
	
	void Awake() {
		
		// Starting at -1 makes the first generated floor a default floor at Xpos - floorMargin,
		// behind the start.
		GlobalParam.floorCount=-1;
		maxStageNum=0;
		int stageID=0;
		
		if(GlobalParam.battleZoneFlg){
			//ばとる
			defaltFloor= Resources.Load("StageObj/BattleZone_DefaltFloor") as GameObject;
			
			GameObject back=  Resources.Load("StageObj/BackGround/BattleBackBround0") as GameObject;
			GameObject child=Instantiate(back);
			BackgroundController[] cont=child.GetComponentsInChildren<BackgroundController>();
			cont[0].setting=setting;
			child.transform.parent=mainCamera;
			
			
			floor_Level0 =new GameObject[battleZoneObjNum];
			for(int i = 0 ; i < battleZoneObjNum ; i++){
				// Loads BattleZone_Ground_0 to _12 into floor_Level0; index 0 is used only for the
				// first battle floor.
				floor_Level0 [i]= Resources.Load("StageObj/BattleZone/BattleZone_Ground_"+i) as GameObject;
			}
			
			
			
		}else{
			//ステージの生成
			
			defaltFloor= Resources.Load("StageObj/DefaltFloor_"+stageID) as GameObject;
			GoalFloor= Resources.Load("StageObj/GoalFloor_"+stageID+"_"+GetBossNum()) as GameObject;
			// Picks one of five rash-room prefabs, index 0 to 4.
			rashRoom=Resources.Load("StageObj/Level3/Stage"+stageID+"/Ground"+stageID+"_0_"+UnityEngine.Random.Range(0,5)) as GameObject;
			
			GameObject back0;
			GameObject back1;
			int bgID;
			int bgX=150;
			// For example AreaID 170 gives bgID 1 with bgX 65.
			if(GlobalParam.AreaID<150){
				bgID=0;
			}else if(GlobalParam.AreaID<215){
				bgID=1;
				bgX=65;
			}else if(GlobalParam.AreaID<280){
				bgID=2;
				bgX=65;
			}else{
				bgID=3;
			}
			mainCamera.gameObject.GetComponent<Camera>().backgroundColor=  skyBoxColor[bgID];
			
			//背景の出し方ひっくり返す
			back0 = Resources.Load("StageObj/BackGround/BackBround"+bgID+"_0") as GameObject;
			back1 = Resources.Load("StageObj/BackGround/BackBround"+bgID+"_1") as GameObject;
			
			GameObject child0 = Instantiate(back0) ;
			BackgroundController[] cont0=child0.GetComponentsInChildren<BackgroundController>();
			cont0[0].setting=setting;
			// A background can have one or two controllers, and each one gets setting.
			if(cont0.Length>1){
				cont0[1].setting=setting;
			}
			
			if(bgID<3){
				// Lowers the near background as the area grows within its band; AreaID 170 gives
				// (170 % 65) * 0.012 = 0.48.
				child0.transform.position = new Vector3(child0.transform.position.x, child0.transform.position.y-(GlobalParam.AreaID%bgX)*0.012f, child0.transform.position.z);
			}
			child0.transform.parent=mainCamera;
			
			GameObject child1 = Instantiate(back1) ;
			BackgroundController[] cont1=child1.GetComponentsInChildren<BackgroundController>();
			cont1[0].setting=setting;
			if(cont1.Length>1){
				cont1[1].setting=setting;
			}
			
			
			if(bgID==0){
				child1.transform.position = new Vector3(child1.transform.position.x, child1.transform.position.y-(GlobalParam.AreaID%bgX)*0.01f, child1.transform.position.z);
			}
			
			child1.transform.parent=mainCamera;
			
			
			
			
			//ステージオブジェクト生成
			
			if(GameData.StageDatas[stageID,6]==1){
				// Column 6 of the stage row marks whether this stage gets an extra field object,
				// which is attached to the camera.
				GameObject objPrefab=Resources.Load("StageObj/StageObj/StageObj_"+stageID) as GameObject;
				GameObject fieldObj = Instantiate(objPrefab) ;
				
				fieldObj.transform.parent=mainCamera;
			}
			
			//ステージオブジェクト差
			int floorDataIndex=0;
			// Each area has three stage rows in FloorDatas; for example AreaID 5, AreaStageID 2
			// gives 17 before wrapping by the row count.
			floorDataIndex=((GlobalParam.AreaID*3)+GlobalParam.AreaStageID)%GameData.FloorDatas.GetLength(0);
			if((GlobalParam.AreaID*3+GlobalParam.AreaStageID) >= GameData.FloorDatas.GetLength(0)){
				// Once the raw index passes the table, the wrapped index is folded into the range
				// starting at 60.
				floorDataIndex=(floorDataIndex%60)+60;
			}
			
			
			// For each level i, this adds that level's floor count to maxStageNum, loads
			// StageDatas[stageID, i] prefabs into that level's array and adds that many list
			// entries for level i.
			for(int i=0;i<GameData.FloorDatas.GetLength(1);i++){
				
				maxStageNum+=GameData.FloorDatas[floorDataIndex,i];
				
				switch (i){
				default:
					floor_Level0 =new GameObject[GameData.StageDatas[stageID,i]];
					for(int j = 0 ; j < floor_Level0.Length ; j++){
						// Integer halving, then offset by j: AreaID 5 and AreaStageID 2 start at
						// FloorID entry 3, wrapped by floorObjNum.
						int floorIDIndex=((GlobalParam.AreaID+GlobalParam.AreaStageID)/2+j)%GlobalParam.floorObjNum;
						floor_Level0 [j]= Resources.Load("StageObj/Level"+i+"/Stage"+stageID+"/Ground"+stageID+"_"+stageID+"_"+GameData.FloorID[floorIDIndex]) as GameObject;
					}
					break;
				case 1:
					floor_Level1 =new GameObject[GameData.StageDatas[stageID,i]];
					for(int j = 0 ; j < floor_Level1.Length ; j++){
						int floorIDIndex=((GlobalParam.AreaID+GlobalParam.AreaStageID)/2+j)%GlobalParam.floorObjNum;
						floor_Level1 [j]= Resources.Load("StageObj/Level"+i+"/Stage"+stageID+"/Ground"+stageID+"_"+stageID+"_"+GameData.FloorID[floorIDIndex]) as GameObject;
					}
					break;
				case 2:
					floor_Level2 =new GameObject[GameData.StageDatas[stageID,i]];
					for(int j = 0 ; j < floor_Level2.Length ; j++){
						int floorIDIndex=((GlobalParam.AreaID+GlobalParam.AreaStageID)/2+j)%GlobalParam.floorObjNum;
						floor_Level2 [j]= Resources.Load("StageObj/Level"+i+"/Stage"+stageID+"/Ground"+stageID+"_"+stageID+"_"+GameData.FloorID[floorIDIndex]) as GameObject;
					}
					break;
				case 3:
					floor_Level3 =new GameObject[GameData.StageDatas[stageID,i]];
					for(int j = 0 ; j < floor_Level3.Length ; j++){
						int floorIDIndex=((GlobalParam.AreaID+GlobalParam.AreaStageID)/2+j)%GlobalParam.floorObjNum;
						floor_Level3 [j]= Resources.Load("StageObj/Level"+i+"/Stage"+stageID+"/Ground"+stageID+"_"+stageID+"_"+GameData.FloorID[floorIDIndex]) as GameObject;
					}
					break;
				case 4:
					floor_Level4 =new GameObject[GameData.StageDatas[stageID,i]];
					for(int j = 0 ; j < floor_Level4.Length ; j++){
						int floorIDIndex=((GlobalParam.AreaID+GlobalParam.AreaStageID)/2+j)%GlobalParam.floorObjNum;
						floor_Level4 [j]= Resources.Load("StageObj/Level"+i+"/Stage"+stageID+"/Ground"+stageID+"_"+stageID+"_"+GameData.FloorID[floorIDIndex]) as GameObject;
					}
					break;
				case 5:
					floor_Level5 =new GameObject[GameData.StageDatas[stageID,i]];
					for(int j = 0 ; j < floor_Level5.Length ; j++){
						int floorIDIndex=((GlobalParam.AreaID+GlobalParam.AreaStageID)/2+j)%GlobalParam.floorObjNum;
						floor_Level5 [j]= Resources.Load("StageObj/Level"+i+"/Stage"+stageID+"/Ground"+stageID+"_"+stageID+"_"+GameData.FloorID[floorIDIndex]) as GameObject;
					}
					break;
				}
				//Levelランダム
				for(int j=0;j<GameData.FloorDatas[floorDataIndex,i];j++){
					
					getFloorDataList.Add(new FloorDataList(i,UnityEngine.Random.Range(0,10000)));
				}
				
			}
			
			// Sorted once with the comparer, which fixes the order of levels that FloorGenerate
			// walks through.
			getFloorDataList.Sort(FloorDataList.CompareReartyAsc);
		}
		
		//最初の3つを生成
		for(int i=0;i<3;i++){
			// Places floors -1, 0 and 1 before the player moves.
			FloorGenerate();
		}
		
	}
	
	//プレイヤーの位置から生成をおこなう
	void Update()
	{
		
		if(posX<setting.playerObj.transform.position.x){
			
			// In stage mode generation stops once the goal floor has been placed, because the
			// count then exceeds maxStageNum.
			if(GlobalParam.floorCount>maxStageNum && GlobalParam.battleZoneFlg==false){
				return;
			}
			
			posX=setting.playerObj.transform.position.x;
			
			// nextFloorGeneratePos starts at 0, so the first trigger fires as soon as the player
			// passes x = 0.
			if(setting.playerObj.transform.position.x>nextFloorGeneratePos){
				
				setting.floorBuilder.FloorGenerate();
				
				//次の床の生成座標を更新		
				nextFloorGeneratePos+=floorMargin;
				
			}
			
		}
	}
	
	//--- 床の生成処理 ---
	public void FloorGenerate() {
		
		//バトルゾーンの時は
		if(GlobalParam.battleZoneFlg){
			// Battle zone floors never end: floor -1 is the default floor, floor 0 is the first
			// prefab, and every later floor is a random pick from 1 to 12.
			if(GlobalParam.floorCount<0){
				Vector3 pos = new Vector3(GlobalParam.floorCount * floorMargin+Xpos, yPos, 0);
				GameObject Ground=Instantiate( defaltFloor, pos, defaltFloor.transform.rotation );
				Ground.GetComponent<ObjGrupe>().setting=setting;
			}else if(GlobalParam.floorCount==0){
				
				//初回のみ表示する画面の作成
				int index=0;
				Vector3 pos = new Vector3(GlobalParam.floorCount * floorMargin+Xpos, yPos, 0);
				GameObject Ground=Instantiate( floor_Level0[index], pos, floor_Level0[index].transform.rotation );
				Ground.GetComponent<ObjGrupe>().setting=setting;
			}else{
				
				//通常の画面の作成
				int index=UnityEngine.Random.Range(1,battleZoneObjNum);
				Vector3 pos = new Vector3(GlobalParam.floorCount * floorMargin+Xpos, yPos, 0);
				GameObject Ground=Instantiate( floor_Level0[index], pos, floor_Level0[index].transform.rotation );
				Ground.GetComponent<ObjGrupe>().setting=setting;
			}
			
		}else{
			//ステージの時は
			if(GlobalParam.floorCount<0){
				
				//ダミー床生成
				Vector3 pos = new Vector3(GlobalParam.floorCount * floorMargin+Xpos, yPos, 0);
				GameObject Ground=Instantiate( defaltFloor, pos, defaltFloor.transform.rotation );
				Ground.GetComponent<ObjGrupe>().setting=setting;
				
				
			}else if(GlobalParam.floorCount==maxStageNum){
				//ステージの最後の時は
				
				
				Vector3 pos = new Vector3(GlobalParam.floorCount * floorMargin+Xpos, yPos, 0);
				GameObject Ground=Instantiate( GoalFloor, pos, GoalFloor.transform.rotation );
				Ground.GetComponent<ObjGrupe>().setting=setting;
				
				
			}else if(UnityEngine.Random.Range(0,100)<3 && rashRoomFlg==false && GlobalParam.AreaID>10){
				
				Vector3 pos = new Vector3(GlobalParam.floorCount * floorMargin+Xpos, yPos, 0);
				GameObject Ground=Instantiate( rashRoom, pos, rashRoom.transform.rotation );
				Ground.GetComponent<ObjGrupe>().setting=setting;
				
				rashRoomFlg=true;
				
			}else{
				
				//通常の床を生成
				//ランダムで生成
				
				GameObject[] floor_Level;
				
				// The list entry for this slot picks which level's prefab array is used; the
				// prefab within it is random.
				switch (getFloorDataList[GlobalParam.floorCount].floorID){
				default:
					floor_Level=floor_Level0;
					break;
				case 1:
					floor_Level=floor_Level1;
					break;
				case 2:
					floor_Level=floor_Level2;
					break;
				case 3:
					floor_Level=floor_Level3;
					break;
				case 4:
					floor_Level=floor_Level4;
					break;
				case 5:
					floor_Level=floor_Level5;
					break;
				}
				
				
				int floorNum=UnityEngine.Random.Range(0,floor_Level.Length);
				Vector3 pos = new Vector3(GlobalParam.floorCount * floorMargin+Xpos, yPos, 0);
				GameObject Ground=Instantiate( floor_Level[floorNum], pos, floor_Level[floorNum].transform.rotation );

				Ground.GetComponent<ObjGrupe>().setting=setting;
				
			}
		}
		
		//床数加算
		GlobalParam.floorCount++;
	}
	
	/// <summary>
	/// Gives 0 without a boss, 3 when the next area number is a multiple of superBossCount (AreaID
	/// 9 with superBossCount 10), and otherwise 1 or 2; the result picks the GoalFloor prefab
	/// variant.
	/// </summary>
	private int GetBossNum(){
		
		int bossNum=0;
		
		if(GlobalParam.bossFlg==true){
			if((GlobalParam.AreaID+1)%GlobalParam.superBossCount==0 && GlobalParam.AreaID!=0){
				bossNum=3;
			}else{
				bossNum=1+UnityEngine.Random.Range(0,2);
			}
		}
		
		return bossNum;
	}
	
	
	
	
}
