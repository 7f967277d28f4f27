/*
 * Plays the attached AudioSource as a sound effect on start unless NoFarstPlayFlg is set.
 */
using UnityEngine;

public class SEControoler : MonoBehaviour {
    public bool NoFarstPlayFlg;
	// Use this for initialization
	void Start () {
		// SEVol is saved as 0–100; dividing by 100 gives the 0–1 volume range.
		this.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("SEVol")/100;

        if(!NoFarstPlayFlg)
        SEPlay();
	}
	
	public void SEPlay()
	{
		if (GlobalParam.audioFlg)
		{
			this.GetComponent<AudioSource>().Play();
		}
		else
		{
			// When audio is off, SEPlay stops any sound already playing instead of starting it.
			this.GetComponent<AudioSource>().Stop();
		}	
	}
}
