using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Button whose Image shows one of three sprites: icons[0] normal, icons[1] chosen, icons[2] not
/// interactable.
/// </summary>
public class ThreeStateButton : MonoBehaviour
{
	public Button _button;
	public Sprite[] icons;

	public void SetChoosed(bool chosen)
	{
		int state = _button != null && !_button.interactable ? 2 : (chosen ? 1 : 0);
		Image image = GetComponent<Image>();
		if (image != null && icons != null && state < icons.Length)
		{
			image.sprite = icons[state];
		}
	}
}
