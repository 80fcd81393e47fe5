/*
 * Points the shared item control at the current car's wheel list.
 */
using System.Collections.Generic;
using UnityEngine;
using GameDataEditor;

public class WheelItemControl : CarItemsControlBase {

	public override List<GDEItemData> targetList {
		get {
			return garage.cars [garage.nowCar].wheel_list;
		}
	}
}
