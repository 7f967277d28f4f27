// Stand-in for DOTween's DOTweenAnimation: records the direction played, moves nothing.
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
	public class DOTweenAnimation : MonoBehaviour
	{
		public float duration = 1f;
		public bool? playedForward;

		public void DORestart() => playedForward = true;

		public void DOPlayBackwards() => playedForward = false;
	}

	public static class ShortcutExtensions
	{
		// Plays backwards the DOTweenAnimations on the target's object; returns how many.
		public static int DOPlayBackwards(this Component target)
		{
			var animations = target.gameObject.comps.OfType<DOTweenAnimation>().ToList();
			foreach (var a in animations)
			{
				a.DOPlayBackwards();
			}
			return animations.Count;
		}
	}
}
