/*
 * Moves the camera. During the standby and game steps it follows the target's x at the starting
 * offset; otherwise, after DoCameraTween, it eases toward the player's x. CameraShake adds a short
 * upward nudge on top of either mode.
 */
using UnityEngine;
using DG.Tweening;

public class CameraControoler : MonoBehaviour
{

	[SerializeField]
	float
		m_waitRange;

	public Transform Target;

	public float m_speed;
	public bool DontMoveFlg;
	Vector3 defaltPos;
	public SettingManerger setting;

	public bool pointMoveFlg;
	Vector3 startPosition;
	Vector3 endPosition;
	void Start()
	{
		defaltPos = transform.position;
	}

	// Update is called once per frame
	void Update()
	{
		if ((GlobalParam.nowStep == GlobalParam.STEP.GAMESTANDBY || GlobalParam.nowStep == GlobalParam.STEP.GAME) && !DontMoveFlg)
		{
			transform.position = new Vector3(Target.position.x + defaltPos.x, defaltPos.y, defaltPos.z);
		}
		else if (pointMoveFlg)
		{
			startPosition = transform.position;
			// Moves 4 % of the remaining distance each frame, so how fast it settles depends on
			// frame rate.
			transform.position = Vector3.Lerp(startPosition, endPosition, 0.04f);
		}
		if (ShakeFlg)
		{
			// The offset is added for three frames: 0.025, then 0.015, then 0.005, and stops when
			// dellY drops below 0. In follow mode y is reset each frame, so the offsets do not add
			// up.
			transform.position = new Vector3(transform.position.x, transform.position.y + dellY, transform.position.z);
			dellY -= 0.01f;
			if (dellY <= 0)
			{
				ShakeFlg = false;
			}
		}
	}
	public void DoCameraTween()
	{
		pointMoveFlg = true;
		startPosition = transform.position;
		endPosition = new Vector3(setting.playerScript._transForm.position.x, -0.1f, transform.position.z);
	}

	bool ShakeFlg = false;
	float dellY;
	public void CameraShake()
	{
		ShakeFlg = true;
		dellY = 0.025f;
	}
}
