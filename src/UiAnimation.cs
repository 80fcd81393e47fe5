using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Frame animation of an Image: shows the sprites of frames in turn, one each frameTime seconds
/// of unscaled time.
/// </summary>
public class UiAnimation : MonoBehaviour
{
	public Image shower;
	public List<Sprite> frames = new List<Sprite>();
	public float frameTime = 0.1f;
	public bool setNativeSize;

	int frameIndex;
	float timeLeft;

	void Update()
	{
		if (frames.Count == 0)
		{
			return;
		}
		timeLeft -= Time.unscaledDeltaTime;
		if (timeLeft <= 0)
		{
			timeLeft = frameTime;
			frameIndex = (frameIndex + 1) % frames.Count;
			shower.sprite = frames[frameIndex];
			if (setNativeSize)
			{
				shower.SetNativeSize();
			}
		}
	}
}
