/*
 * Reads, sets or adds to the Vector2 or Vector3 component picked by an Axis value; an axis the
 * vector lacks is logged as an error.
 */
using UnityEngine;

public class VectorAxis {
	public enum Axis
	{
		X,
		Y,
		Z

	}

	/// <summary>
	/// Axis.Z has no Vector2 component, so it falls to the else branch, which logs and returns 0.
	/// </summary>
	public static float GetValue(Vector2 vector,Axis axis)
	{
		if(axis == Axis.X)
			return vector.x;
		else if(axis == Axis.Y)
			return vector.y;
		else 
			Debug.LogError("Error Axis :" + axis);
		return 0;
	}

	/// <summary>
	/// The vector is passed by ref because Vector2 is a struct; otherwise only a copy would change.
	/// </summary>
	public static void SetValue(ref Vector2 vector,Axis axis,float value)
	{
		if(axis == Axis.X)
			vector.x = value;
		else if(axis == Axis.Y)
			vector.y = value;
		else 
			Debug.LogError("Error Axis :" + axis);
	}

	/// <summary>
	/// Adds rather than replaces: x of 2 adjusted by 3 becomes 5.
	/// </summary>
	public static void AdjustValue(ref Vector2 vector,Axis axis,float value)
	{
		if(axis == Axis.X)
			vector.x += value;
		else if(axis == Axis.Y)
			vector.y += value;
		else 
			Debug.LogError("Error Axis :" + axis);
	}

	public static float GetValue(Vector3 vector,Axis axis)
	{
		if(axis == Axis.X)
			return vector.x;
		else if(axis == Axis.Y)
			return vector.y;
		else if(axis == Axis.Z)
			return vector.z;
		else 
			Debug.LogError("Error Axis :" + axis);
		return 0;
	}
	
	public static void SetValue(ref Vector3 vector,Axis axis,float value)
	{
		if(axis == Axis.X)
			vector.x = value;
		else if(axis == Axis.Y)
			vector.y = value;
		else if(axis == Axis.Z)
			vector.z = value;
		else 
			Debug.LogError("Error Axis :" + axis);
	}
	
	public static void AdjustValue(ref Vector3 vector,Axis axis,float value)
	{
		if(axis == Axis.X)
			vector.x += value;
		else if(axis == Axis.Y)
			vector.y += value;
		else if(axis == Axis.Z)
			vector.z += value;
		else 
			Debug.LogError("Error Axis :" + axis);
	}
}
