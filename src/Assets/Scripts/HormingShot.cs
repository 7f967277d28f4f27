/*
 * Moves a shot in a straight line at an angle fixed in Start. With no target it flies at 3.75
 * along a random angle and is removed after 0.9 s. With a target it aims at the enemy's
 * HPBarPoint, lowered by yPos, and is removed after 2 s. On contact it damages a living enemy,
 * cancels enemy shots, or stops at blocks.
 */
using UnityEngine;

public class HormingShot : MonoBehaviour 
{
	public SettingManerger setting;
	public int attackPower;
	private Rigidbody2D rigitBody;
	private Vector2 Position;
	private float moveSpeed;
	public float hitBackKeisuuX;
	public float hitBackKeisuuY;
	public int skillATK;
	private float rad;
	private float defaltRadios;
	public Transform target;
	public int skillID;
	private float yPos = -0.2f;


	// Use this for initialization
	void Start () 
	{
		rigitBody = GetComponent<Rigidbody2D>();

		if (target == null) 
		{
			moveSpeed = 3.75f;
			// The angle is in radians, so this spread is roughly -17° to +29° from the +x axis.
			rad = Random.Range (-0.3f, 0.5f);
			Destroy (gameObject, 0.9f);

		} 
		else 
		{
			moveSpeed = 3f;
			Destroy (gameObject, 2f);
			Transform _traget = target.GetComponent<EnemyScript> ().HPBarPoint;

			// Atan2 takes (dy, dx), so dy = 1 and dx = 1 gives about 0.785 rad (45°); Update never
			// recomputes this angle.
			rad = Mathf.Atan2 (_traget.position.y + yPos - transform.position.y, _traget.position.x - transform.position.x);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{

		Position = transform.position;
		Position.x += moveSpeed * Mathf.Cos(rad) * Time.deltaTime;
		Position.y += moveSpeed * Mathf.Sin(rad) * Time.deltaTime;

		transform.position = Position;

	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.gameObject.tag == "Enemy") 
		{

			// A dead enemy is ignored and the shot keeps flying through it.
			if (!col.gameObject.GetComponent<EnemyScript> ().deadFlg) 
			{
				col.gameObject.GetComponent<EnemyScript> ().HitDamage (0,hitBackKeisuuX, hitBackKeisuuY, false,true,skillID,skillATK,false);
				// Unlike ShotDestroy, this removal spawns no pooled object.
				Destroy (gameObject);
			} 

		} 
		else if (col.gameObject.tag == "EnemyShot") 
		{
			Destroy (col.gameObject);
			ShotDestroy ();

		} 
		else if (col.gameObject.tag == "ShotBlock") 
		{
			ShotDestroy ();
		}
	}

	void ShotDestroy()
	{
		setting.Pool.InstangeObj5 (transform.position, transform.rotation);
		Destroy (gameObject);
	}
}
