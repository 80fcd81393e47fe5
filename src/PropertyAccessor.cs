/*
 * Exposes single components of this object's world position, local position, local Euler rotation
 * and rigidbody velocity as float properties, so each component can be read or written on its own.
 * Each setter reads the whole vector, changes one component and writes the vector back, since
 * these Unity properties are returned by value. The transform and rigidbody are looked up lazily
 * and cached.
 */
using UnityEngine;

public class PropertyAccessor :MonoBehaviour {
	private Transform _Transform;

	public Transform MyTransform{
		get{ 
			if (_Transform == null) {
				_Transform=transform;
			}
			return _Transform;
		}
	
	}

	/// <summary>
	/// Scratch vector shared by the three world-position properties; nothing carries over between
	/// calls.
	/// </summary>
	private Vector3 MyPosition;
	public float XPosition{
		get{
			MyPosition=MyTransform.position;

			return MyPosition.x;
			}
		set{
			// Reads the current position first so the other two components are written back
			// unchanged.
			MyPosition=MyTransform.position;
			MyPosition.x=value;
			MyTransform.position=MyPosition;
		}

	}


	public float YPosition{
		get{
			MyPosition=MyTransform.position;
			return MyPosition.y;
			}
		set{
			MyPosition=MyTransform.position;
			MyPosition.y=value;
			MyTransform.position=MyPosition;
		}

	}




	public float ZPosition{
		get{
			MyPosition =MyTransform.position;

			return MyPosition.z;
			}
		set{
			MyPosition=MyTransform.position;

			MyPosition.z=value;
			MyTransform.position=MyPosition;
		}

	}


	private  Vector3 MyLocalPosition;

	public float  XLocalPosition{

		get{
			MyLocalPosition=MyTransform.localPosition;
			return MyLocalPosition.x;
		}
		set{
			MyLocalPosition=MyTransform.localPosition;
			MyLocalPosition.x=value;
			MyTransform.localPosition=MyLocalPosition;
		}
	}

	public float YLocalPosition{
		get{
			
		MyLocalPosition=MyTransform.localPosition;			
		return  MyLocalPosition.y;
		}
		set{
			MyLocalPosition=MyTransform.localPosition;
			MyLocalPosition.y=value;
			MyTransform.localPosition=MyLocalPosition;
		}
	}


	public float ZLocalPosition{
		get{
		MyLocalPosition=MyTransform.localPosition;			
			return  MyLocalPosition.z;
		}
		set{
			MyLocalPosition=MyTransform.localPosition;
			MyLocalPosition.z=value;
			MyTransform.localPosition=MyLocalPosition;
		}
	}



	private  Vector3 MyLocalRotation;
	
	public float  XLocalRotation{
		
		get{
			// Euler angles are derived from the stored rotation on each read, so a value read back
			// may differ from the one set while describing the same rotation.
			MyLocalRotation=MyTransform.localEulerAngles;
			return  MyLocalRotation.x;
		}
		set{
			MyLocalRotation=MyTransform.localEulerAngles;
			// Mathf.Repeat wraps the angle into 0 to 360, so -90 becomes 270 and 450 becomes 90.
			value=Mathf.Repeat( value, 360f );
			MyLocalRotation.x=value;
			MyTransform.localEulerAngles=MyLocalRotation;
		}
	}
	
	public float YLocalRotation{
		get{
			MyLocalRotation=MyTransform.localEulerAngles;
			return  MyLocalRotation.y;
		}
		set{
			MyLocalRotation=MyTransform.localEulerAngles;
			
			value=Mathf.Repeat(value, 360f );
				
			MyLocalRotation.y=value;
			MyTransform.localEulerAngles=MyLocalRotation;
		}
	}
	
	
	public float ZLocalRotation{
		get{
			MyLocalRotation=MyTransform.localEulerAngles;	
			return  MyLocalRotation.z;
		}
		set{
			
			MyLocalRotation=MyTransform.localEulerAngles;
			value=Mathf.Repeat( value, 360f );
			MyLocalRotation.z=value;
			MyTransform.localEulerAngles=MyLocalRotation;
		}
	}



	#region velocity

	private Rigidbody _rigidbody;

	/// <summary>
	/// A found rigidbody is cached. While none exists, the lookup repeats on every access.
	/// </summary>
	public Rigidbody MyRigidbody{
		get{
			if (_rigidbody==null) {
				_rigidbody=GetComponent<Rigidbody>();
			}
			return _rigidbody;
		}
	}

	private Vector3 _velocity;

	public float XVelocity{
		get{
			// Without a rigidbody, velocity reads as 0 and writes are ignored.
			if (MyRigidbody!=null) {
				_velocity=MyRigidbody.velocity;
				return _velocity.x;
			}
			return 0;
		}
		set{

			if (MyRigidbody!=null) {
				
				_velocity=MyRigidbody.velocity;
				_velocity.x=value;
				MyRigidbody.velocity=_velocity;

			}
			else{
			}
		}
	
	}


	public float YVelocity{
		get{
			
			if (MyRigidbody!=null) {
				
				_velocity=MyRigidbody.velocity;
				return _velocity.y;
				
			}
			return 0;
		}
		set{
			
			if (MyRigidbody!=null) {
				
				_velocity=MyRigidbody.velocity;
				_velocity.y=value;
				MyRigidbody.velocity=_velocity;
				
			}
			else{
			}
		}
		
	}

	public float ZVelocity{
		get{
			
			if (MyRigidbody!=null) {
				
				_velocity=MyRigidbody.velocity;
				return _velocity.z;
				
			}
			return 0;
		}
		set{
			
			if (MyRigidbody!=null) {
				
				_velocity=MyRigidbody.velocity;
				_velocity.z=value;
				MyRigidbody.velocity=_velocity;
				
			}
			else{
			}
		}
		
	}

	#endregion velocity

	void OnDrawGizmos () {
		// Draws the named icon at the object's position in the Scene view; the selected state uses
		// a second icon.
		Gizmos.DrawIcon (MyTransform.position, "Accessor.png", true);
	}
	
	void OnDrawGizmosSelected () {
		Gizmos.DrawIcon (MyTransform.position, "AccessorSelect.png", true);
	}

}
