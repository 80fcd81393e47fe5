using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace milaTor.Widget
{
	/// <summary>
	/// "+N" reward popup: shows itself, rises by moveOffset over duration (unscaled time) and hides.
	/// </summary>
	public class GetRewardAnim : MonoBehaviour
	{
		public Vector3 moveOffset = new Vector3(0, 60, 0);
		public float duration = 1f;

		bool hasStartPosition;
		Vector3 startPosition;

		public void PlayAnim()
		{
			if (!hasStartPosition)
			{
				hasStartPosition = true;
				startPosition = transform.localPosition;
			}
			DOTween.Kill(this);
			transform.localPosition = startPosition;
			gameObject.SetActive(true);
			transform.DOLocalMove(startPosition + moveOffset, duration).SetUpdate(true).SetId(this).OnComplete(() =>
			{
				gameObject.SetActive(false);
			});
		}

		/// <summary>
		/// Writes "+value" into text (when given) and plays the popup (when given).
		/// </summary>
		public static void PlayRewardAnim(int value, Text text, GetRewardAnim anim)
		{
			if (text != null)
			{
				text.text = "+" + value;
			}
			if (anim != null)
			{
				anim.PlayAnim();
			}
		}
	}
}
