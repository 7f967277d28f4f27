/*
 * Makes any Player- or Enemy-tagged object entering this trigger call FoolDown on its own script.
 */
using UnityEngine;

public class FoolDownBlock : MonoBehaviour {
	
	void OnTriggerEnter2D(Collider2D col){
		if(col.gameObject.tag=="Player"){
			col.gameObject.GetComponent<PlayerScript>().FoolDown();
		}else if(col.gameObject.tag=="Enemy"){
			col.gameObject.GetComponent<EnemyScript>().FoolDown();
		}
		
	}
}
