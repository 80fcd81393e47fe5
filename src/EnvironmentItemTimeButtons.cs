/*
 * Binds the generic option-button base to environment items, scene data and the environment
 * selector, and adds nothing of its own.
 */
using UnityEngine;
using GameDataEditor;

public class EnvironmentItemTimeButtons : ModeOrEnvironmentItemOptionButtons
                                                    <EnvironmentItem, GDESceneData, EnvironmentItemTimeButtons, EnvironmentSelect>
{
	
}
