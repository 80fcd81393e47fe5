/*
 * Collects a player name and records a new high score under it through DataConfigure. InitSubmit
 * must run before SubmitScore to set the mode, lane flag, score, distance and callbacks. A
 * non-empty name is saved as the default name, and the index returned for the new record is passed
 * to the success callback; an empty name plays a warning tween instead. Start prefills the field
 * with the saved default name.
 */
using UnityEngine;
using System;
using GDGeek;
using milaTor.Widget;
using GameDataEditor;
using UnityEngine.UI;

public class SubmitMenu : Widget
{
    public DataConfigure dataConfigure;
    public InputField playerNameInput;
    public Button submitConfirm;
    /// <summary>
    /// Index returned by AddNewHighScore for the last submitted score.
    /// </summary>
    [HideInInspector]public int targetNewRecordIndex;
    public UITween emptyNameWarningTween;

    public GDEGameModeDataKeys targetGameMode;
    public bool targetOneWayFlag;
    public float targetDistance;
    public int targetScore;

    public Action<int> submitSuccessCallback;
    public Action submitFailCallback;

    //INPUT

    public void Start()
    {
        dataConfigure = DataConfigure.Singleton();
        playerNameInput.text = dataConfigure.LoadDefaultPlayerName();
    }

    //PRESENT
    public void InitSubmit(GDEGameModeDataKeys gameMode, bool oneWayFlag, int score, float distance, Action<int> successAction, Action failAction)
    {
        targetGameMode = gameMode;
        targetOneWayFlag = oneWayFlag;
        targetScore = score;
        targetDistance = distance;
        submitSuccessCallback = successAction;
        submitFailCallback = failAction;
    }



    //BUTTON
    public void CancelSubmit()
    {
        // Logs the callback description, then invokes the callback only if it is set.
        Debug.Log("fail  Action Info " + UnlockTypePanel.GetActionInfo(submitFailCallback));
        if (submitFailCallback != null)
        {
            submitFailCallback();
        }
    }

    void SubmitSuccess()
    {
        Debug.Log("success Action Info " + UnlockTypePanel.GetActionInfo(submitSuccessCallback));
        if (submitSuccessCallback != null)
        {
            submitSuccessCallback(targetNewRecordIndex);
        }
    }
    public void SubmitScore()
    {
        // Any non-empty name is accepted, including one made only of spaces.
        if (playerNameInput.text.Length > 0)
        {
            targetNewRecordIndex = dataConfigure.AddNewHighScore(targetGameMode, targetOneWayFlag, playerNameInput.text, targetScore, targetDistance);
            dataConfigure.SaveDefaultPlayerName(playerNameInput.text);
            SubmitSuccess();
        }
        else
        {
            emptyNameWarningTween.SetShow();
            emptyNameWarningTween.Show();
        }
    }
    public void InputFieldTextChange(InputField field)
    {
        if (field == playerNameInput && submitConfirm != null)
        {
            // Keeps the confirm button usable only while the name field has text; other fields are
            // ignored.
            submitConfirm.interactable = playerNameInput.text.Length > 0;
        }
    }
}
