using System.Collections.Generic;
using GameDataEditor;
using UnityEngine;

/// <summary>
/// The player cars as the prefabs "Prefabs/Racers/&lt;car&gt;" hold them; the same object serves the garage's
/// racers and the race's challengers.
/// </summary>
public static partial class Scenes
{
	static void RegisterRacers()
	{
		foreach (GDECarData car in GDEDataExtensions.GetDataList<GDECarData>())
		{
			string key = car.Key;
			EngineHost.RegisterPrefab("Prefabs/Racers/" + key, () => BuildRacer(key));
		}
	}

	/// <summary>A car: Racer with its body box, near-miss trigger, lights, wheels and its helpers, all on one layer.</summary>
	public static GameObject BuildRacer(string carKey, string layerName = "Racer")
	{
		int layer = LayerMask.NameToLayer(layerName);
		GameObject root = new GameObject(carKey);
		// the code never manages the car's height: no gravity (the Rigidbody stand-in has it on by default)
		Rigidbody body = root.AddComponent<Rigidbody>();
		body.useGravity = false;
		body.mass = 1000f;
		BoxCollider box = root.AddComponent<BoxCollider>();
		box.size = new Vector3(2f, 1.4f, 4.6f);
		Racer racer = root.AddComponent<Racer>();
		root.AddComponent<VehicleSignalManager>();
		racer.appearanceRefit = root.AddComponent<AppearanceRefit>();
		racer.cameraOverride = root.AddComponent<RacerCameraOverride>();
		// Performance.Init looks the car's data up by this name
		racer.performance = new Performance();
		racer.performance.RacerName = carKey;
		racer.body = Child("Body", root).transform;
		racer.racerBoxCollider = box;
		// the enlarged trigger that sees near misses; sized below by the Racer's own editor helper
		racer.racerBoxTrigger = Child("RacerBoxTrigger", root).AddComponent<BoxCollider>();
		racer.lowBeam = Child("lowBeam", root);
		racer.lowBeam.AddComponent<Light>();
		racer.highBeam = Child("highBeam", root);
		racer.highBeam.AddComponent<Light>();
		racer.engineDamagedSmoke = new[] { Child("engineDamagedSmoke", racer.body).AddComponent<ParticleSystem>() };
		GameObject wheels = Child("Wheels", root);
		foreach (string wheel in new[] { "WheelFrontL", "WheelFrontR", "WheelRearL", "WheelRearR" })
		{
			GameObject w = Child(wheel, wheels);
			w.transform.localPosition = new Vector3(wheel.EndsWith("L") ? -0.85f : 0.85f, 0.35f, wheel.Contains("Front") ? 1.4f : -1.4f);
			// rear wheels leave skid marks; Racer.Init enables them once they know their car
			if (wheel.Contains("Rear")) w.AddComponent<WheelSkidmarks>().enabled = false;
		}
		// what the editor baked: wheel lists, trigger size, width/length and the 15 location probes
		racer.InitRacerComponents();
		racer.InitRacerBoxColliderAndTrigger();
		racer.InitPropertyLocation();
		foreach (Transform t in root.GetComponentsInChildren<Transform>(true)) t.gameObject.layer = layer;
		// scene references the car never holds (a scene would otherwise give it the scene's or a new one)
		racer.gameControlCenter = Missing<GameControlCenter>();
		racer.skidmarks = Missing<Skidmarks>();
		racer.bodyMeshCollider = Missing<MeshCollider>();
		return root;
	}

	static GameObject Child(string name, GameObject parent)
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent.transform, false);
		return go;
	}

	static GameObject Child(string name, Transform parent) { return Child(name, parent.gameObject); }

	/// <summary>A reference that equals null at run time but is no longer empty for the engine's field filling.</summary>
	public static T Missing<T>() where T : Component
	{
		T c = new GameObject("missing").AddComponent<T>();
		Object.DestroyImmediate(c.gameObject);
		return c;
	}
}
