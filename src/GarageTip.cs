/*
 * Copies the sprite of the top bar's first-purchase button onto the animation image inside a
 * target button every frame, resizing it when the source asks. Clicking that target button marks
 * it chosen, forwards the click to the top bar and destroys this object.
 */
using UnityEngine;
using UnityEngine.UI;

public class GarageTip : MonoBehaviour
{
    public ThreeStateButton targetButton;

    private UiAnimation current;
	private UiAnimation target;

    // Use this for initialization
    void Start()
    {
        targetButton._button.onClick.AddListener(OnClick);

        current = targetButton.GetComponentInChildren<UiAnimation>();
        current.enabled = false;

		target = TopBarW.instance.firstPuechaseButton.GetComponentInChildren<UiAnimation>();

		UpdateSprite();
    }

    public void OnClick()
    {
        targetButton.SetChoosed(true);
        // Unhooked before Destroy so later clicks don't call back into a destroyed component.
        targetButton._button.onClick.RemoveListener(OnClick);

		TopBarW.instance.OnFirstPuechaseClick();

		Destroy(gameObject);
    }

    void Update()
    {
		UpdateSprite();
    }

	void UpdateSprite () 
	{
		// Assigning only on change means SetNativeSize runs just when the sprite actually
		// switches.
		if(current != null && target != null && current.shower.sprite != target.shower.sprite)
		{
			current.shower.sprite = target.shower.sprite;
			if(target.setNativeSize)
			{
				current.shower.SetNativeSize();
			}
		}
	}
}
