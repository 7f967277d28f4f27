/*
 * Moves a block steadily to the right during the standby and game steps, speeding up in four
 * stages after it starts. It kills the player on contact, destroys the parent of a "LastBlock" 3 s
 * after touching it, and removes enemies it touches.
 */
using UnityEngine;

public class BlockBleaker : MonoBehaviour
{
	public SettingManerger setting;
	public float margin;
	Transform _tramsform;
	public Rigidbody2D body2d;

	float speed;

	// Use this for initialization
	void Start()
	{
		_tramsform = gameObject.transform;
		speed = 0.01f;
		// The four speed changes are scheduled here, at 10, 15, 20 and 25 s after Start.
		Invoke("SpeedChange1", 10f);
		Invoke("SpeedChange2", 15f);
		Invoke("SpeedChange3", 20f);
		Invoke("SpeedChange4", 25f);
	}

	void SpeedChange1()
	{
		speed = 0.02f;
	}

	void SpeedChange2()
	{
		speed = 0.025f;
	}

	void SpeedChange3()
	{
		speed = 0.033f;
	}
	void SpeedChange4()
	{
		speed = 0.042f;
	}

	// Update is called once per frame
	void Update()
	{
		if (GlobalParam.nowStep == GlobalParam.STEP.GAMESTANDBY || GlobalParam.nowStep == GlobalParam.STEP.GAME)
		{
			// Moves by speed × deltaTime each frame, so it is independent of frame rate; at 0.01
			// the block moves 0.01 units per second.
			_tramsform.position += new Vector3(Time.deltaTime * speed, 0.0f, 0.0f);
		}
		else
		{
			// Outside those steps only the body's velocity is cleared; position changes come only
			// from the line above.
			body2d.velocity = new Vector2(0f, 0f);
		}
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.gameObject.tag == "Player")
		{
			setting.playerScript.Dead();
		}
		else if (col.gameObject.tag == "LastBlock")
		{
			Destroy(col.gameObject.transform.parent.gameObject, 3f);
		}else if(col.gameObject.tag=="Enemy"){
			// The enemy's hp bar object is handed to setting.Pool.ObjDestroy3 before the enemy
			// itself is destroyed.
			setting.Pool.ObjDestroy3(col.gameObject.GetComponent<EnemyScript>().hpBar.gameObject);
			Destroy(col.gameObject);
		}
	}
}
