/*
 * Shows an overtake score label: it sets the text and color, places the label at the given local X
 * and Y, and plays the reward animation. The animation object is deactivated at Start.
 */
using milaTor.Widget;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ClosedOvertakeScore : PropertyAccessor
{
    public Text scoreText;
    public GetRewardAnim scoreAni;

    private void Start()
    {
        scoreAni.gameObject.SetActive(false);

    }

    public void SetOvertakeScore(string text, float uiXLocalPosition, float initUiYLocalPosition, Color textColor)
    {
        scoreText.text = text;

        scoreText.color = textColor;
        XLocalPosition = uiXLocalPosition;
        YLocalPosition= initUiYLocalPosition;
        scoreText.text = text;

        scoreText.color = textColor;
        

        scoreAni.PlayAnim();
    }
}
