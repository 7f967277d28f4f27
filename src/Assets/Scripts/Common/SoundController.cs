/*
 * Plays effects from seList by index when audio is on, and stops the BGM.
 */
using UnityEngine;

//効果音とBGMを鳴らす
public class SoundController : MonoBehaviour {

	public AudioSource[] seList;
	public AudioSource bgm;

	public void SoundPlay(int id)
	{
		if (GlobalParam.audioFlg)
		{
			// SEVol is kept as 0–100: 80 gives volume 0.8.
			seList[id].volume = PlayerPrefs.GetFloat("SEVol")/100;
			seList[id].Play();
		}
	}

	public void CallBGMStop()
	{
		bgm.Stop();
	}
}
