/*
 * Spawns frequently used objects from a prefab table by slot: InstangeObjN instantiates slot N.
 * Slots with a positive lifeTime are destroyed by a timer. The others stay until someone destroys
 * them, for example through ObjDestroy3 or ObjDestroy7. Nothing is reused.
 */
using UnityEngine;

//よく出すオブジェクトの置き場
public class ObjPool : MonoBehaviour {

	/// <summary>
	/// Slots line up with lifeTime. In the scenes' pool, slot 1 (the damage text) lives 2 s and
	/// slots 5 and 6 live 1 s. Slot 0 is never spawned.
	/// </summary>
	public GameObject[] prefab = new GameObject[9];
	//誰も戻さないもの（ダメージ表示とエフェクト）が消えるまでの時間
	float[] lifeTime = { 0, 2f, 1f, 0, 0, 1f, 1f, 0, 0 };

	GameObject Take(int id, Vector3 pos, Quaternion rot)
	{
		GameObject obj = Instantiate(prefab[id], pos, rot);
		if (lifeTime[id] > 0)
		{
			Destroy(obj, lifeTime[id]);
		}
		return obj;
	}

	public GameObject InstangeObj1(Vector3 pos, Quaternion rot)
	{
		return Take(1, pos, rot);
	}

	public GameObject InstangeObj2(Vector3 pos, Quaternion rot)
	{
		return Take(2, pos, rot);
	}

	public GameObject InstangeObj3(Vector3 pos, Quaternion rot)
	{
		return Take(3, pos, rot);
	}

	public GameObject InstangeObj4(Vector3 pos, Quaternion rot)
	{
		return Take(4, pos, rot);
	}

	public GameObject InstangeObj5(Vector3 pos, Quaternion rot)
	{
		return Take(5, pos, rot);
	}

	public GameObject InstangeObj6(Vector3 pos, Quaternion rot)
	{
		return Take(6, pos, rot);
	}

	public GameObject InstangeObj7(Vector3 pos, Quaternion rot)
	{
		return Take(7, pos, rot);
	}

	public GameObject InstangeObj8(Vector3 pos, Quaternion rot)
	{
		return Take(8, pos, rot);
	}

	public void ObjDestroy3(GameObject obj)
	{
		Destroy(obj);
	}

	public void ObjDestroy7(GameObject obj)
	{
		Destroy(obj);
	}
}
