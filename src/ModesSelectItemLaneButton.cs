/*
 * Concrete option button type for mode items; it adds no members of its own.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;
using GameDataEditor;

public class ModesSelectItemLaneButton : ModeOrEnvironmentItemOptionButtons<ModesSelectItem, GDEGameModeData, ModesSelectItemLaneButton, ModesSelect>
{
}
