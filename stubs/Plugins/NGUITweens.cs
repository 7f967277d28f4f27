// Stand-in for NGUI's tweeners: an enabled tweener moves its factor over duration (scaled time), then disables itself.
using System;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	float factor, direction = 1f;

	public void Play() => PlayForward();

	public void PlayForward()
	{
		direction = 1f;
		enabled = true;
	}

	public void ResetToBeginning()
	{
		factor = direction < 0f ? 1f : 0f;
		Sample(factor);
	}

	/// <summary>
	/// Always linear and played once: unlike NGUI's UITweener, this has no curve, delay, loop or
	/// ping-pong style, and no onFinished callbacks.
	/// </summary>
	void Update()
	{
		factor = duration > 0f ? Math.Clamp(factor + direction * Time.deltaTime / duration, 0f, 1f) : (direction < 0f ? 0f : 1f);
		Sample(factor);
		if (factor == (direction < 0f ? 0f : 1f))
		{
			enabled = false;
		}
	}

	protected abstract void Sample(float t);
}

public class TweenScale : UITweener
{
	public Vector3 from = new Vector3(1f, 1f, 1f);
	public Vector3 to = new Vector3(1f, 1f, 1f);

	protected override void Sample(float t) => transform.localScale = Vector3.Lerp(from, to, t);
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void Sample(float t) => transform.localPosition = Vector3.Lerp(from, to, t);
}
