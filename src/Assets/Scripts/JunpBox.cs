/*
 * Turns the collider on only while the player is higher than this object by more than addYpos, so
 * the player passes up through it from below. With colliderOffFlg set, it stays off if the player
 * is also beyond addXpos.
 */
using UnityEngine;

public class JunpBox : MonoBehaviour 
{
	public SettingManerger setting;
	public Collider2D collider;
	public float addYpos;
	public bool colliderOffFlg;
	public float addXpos;

	// Use this for initialization
	void Start () 
	{
		addYpos = 0.08f;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (collider != null) 
		{
			if (setting.playerScript._transForm.position.y > transform.position.y + addYpos) {
				if (!collider.enabled) 
				{
					collider.enabled = true;
			
					if(colliderOffFlg)
					{
						if (setting.playerScript._transForm.position.x > transform.position.x + addXpos) 
						{
							collider.enabled = false;
						}
					}
				}
			}
			else 
			{
				collider.enabled = false;
			}
		}
	}
}
