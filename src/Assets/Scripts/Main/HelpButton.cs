/*
 * Passes its helpID to the help controller when pressed.
 */
using UnityEngine;
using UnityEngine.UI;

public class HelpButton : MonoBehaviour {
	public int helpID;
	public HelpControoler helpControoler;
	public void Button () {
		helpControoler.ShowTextList (helpID);
	}
}
