/*
 * Points the shared item control at the current car's paint list.
 */
using System.Collections.Generic;
using UnityEngine;
using GameDataEditor;

public class PaintItemControl : CarItemsControlBase {

	public override List<GDEItemData> targetList {
		get {
			return garage.cars [garage.nowCar].paint_list;
		}
	}
}
