/*
 * Points the shared item control at the current car's engine list.
 */
using System.Collections.Generic;
using UnityEngine;
using GameDataEditor;

public class EngineItemControl : CarItemsControlBase {

	public override List<GDEItemData> targetList {
		get {
			return garage.cars [garage.nowCar].engine_list;
		}
	}
}
