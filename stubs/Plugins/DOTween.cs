// Stand-in for DOTween's DOTweenAnimation: moves nothing.
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
	public class DOTweenAnimation : MonoBehaviour
	{
		public float duration = 1f;
		public void DORestart()
		{
		}

		public void DOPlayBackwards()
		{
		}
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
