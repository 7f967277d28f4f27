/*
 * Slides this object horizontally by a fixed step each time a wall-tagged collider enters its
 * trigger.
 */
using UnityEngine;

public class FloorMove : MonoBehaviour {
	private SettingManerger setting;

	public float moveX;
	// Use this for initialization
	void Start () {
		setting= GameObject.FindGameObjectWithTag("Setting").GetComponent<SettingManerger>();
	}

	void OnTriggerEnter2D(Collider2D col){
		if(col.gameObject.tag=="wall"){
			// Only x shifts by moveX; y and z stay as they were.
			transform.position = new Vector3(transform.position.x+moveX, transform.position.y, transform.position.z);	
		}

	}
	
}
