/*
 * Widens the camera's field of view at startup when the screen is narrower than the reference
 * size.
 */
using UnityEngine;

public class CameraRect : MonoBehaviour
{
	//基準となるディスプレイサイズ
	public float width = 750f;
	public float hight = 1334;

	//スマートフォンでのカメラ表示領域を決定する
	public Camera camera;

	void Awake()
	{
		// 基準解像度とスクリーンサイズの比率の最小値を求める（黒なしの）
		float maxScale = width / hight;

		// スクリーン幅から求まる比率
		float scaleWidth = ((float)Screen.width) / Screen.height;

		float rate = maxScale / scaleWidth;

		float tmpFOV = 1;


		if (maxScale > scaleWidth)
		{
			// Reference 0.562 over screen 0.462 gives FOV times 1.10.
			camera.fieldOfView *= rate * 0.9f;
			tmpFOV = scaleWidth / maxScale;
		}
	}
}
