/*
 * Four skill buttons. Start copies each equipped skill's data into a row of skillData. SkillButton
 * runs a ready skill through PlayerScript.DoSkill and starts its recast. recastTime is static, so
 * it outlives this object.
 */
using UnityEngine;

//スキルボタン
public class SkillControoler : MonoBehaviour {

	public SettingManerger setting;
	public int[,] skillData = new int[4, 17];
	public bool[] skillFlg = new bool[4];
	//リキャストはステージをまたいで続き、街へ戻るとリセットされる
	public static float[] recastTime = new float[4];

	void Start()
	{
		for (int i = 0; i < 4; i++)
		{
			// A slot counts only if it is within the allowed equip count and its saved index
			// exists and is not -1.
			skillFlg[i] = i < GetState.GetSkillEpuipeNum() && PlayerPrefs.HasKey("EquipeSkill_" + i) && PlayerPrefs.GetInt("EquipeSkill_" + i) != -1;
			if (skillFlg[i])
			{
				int[] data = GetState.SkillIndexData(PlayerPrefs.GetInt("EquipeSkill_" + i));
				for (int j = 0; j < data.Length; j++)
				{
					skillData[i, j] = data[j];
				}
			}
		}
	}

	void Update()
	{
		for (int i = 0; i < 4; i++)
		{
			if (recastTime[i] > 0)
			{
				recastTime[i] -= Time.deltaTime;
			}
		}
	}

	public void SkillButton(int buttonID)
	{
		if (skillFlg[buttonID] && recastTime[buttonID] <= 0
			&& (GlobalParam.nowStep == GlobalParam.STEP.GAME || GlobalParam.nowStep == GlobalParam.STEP.GAMESTANDBY)
			&& setting.playerScript.DoSkill(skillData, buttonID))
		{
			// The recast starts only when DoSkill reports success; column 11 is in hundredths of a
			// second, so 1500 gives 15 s.
			recastTime[buttonID] = skillData[buttonID, 11] / 100f;
		}
	}

	public void SkillRetarge()
	{
		for (int i = 0; i < 4; i++)
		{
			recastTime[i] = 0;
		}
	}

	public void SkillChageTimeReflesh()
	{
		SkillRetarge();
	}
}
