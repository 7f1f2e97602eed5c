using UnityEngine;

namespace EVP
{
/// <summary>
/// Orbit camera tuning. It is serializable, so a component that holds it shows these fields as one
/// group in the Inspector.
/// </summary>
[System.Serializable]
public class CameraOrbitSettings{
	
 
	public float distance = 10.0f;					// the distance of the camera view from the pivot point	
	/// <summary>
	/// Space(5) adds a 5-pixel gap in the Inspector between groups of fields.
	/// </summary>
	[Space(5)]
	public float horizontalSpeed = 5.0f;			// orbit horizontal speed (i.e. rotation around the vertical axis)
	public float verticalSpeed = 2.5f;				// orbit vertical speed (i.e. rotation around its own horizontal local axis 
	public float distanceSpeed = 10.0f;				// zoom in/out speed
	[Space(5)]
	public float minVerticalAngle = -20.0f;			// orbit min vertical rotation angle
	public float maxVerticalAngle = 80.0f;			// orbit max vertical rotation angle
	public float minDistance = 5.0f;				// min camera view distance from pivot point
	public float maxDistance = 50.0f;				// max camera view distance from pivot point
	[Space(5)]
	public float orbitDamping = 4.0f; 				// camera position damping time while orbiting				
	public float distanceDamping = 4.0f;			// camera position damping time while zoomin in/out
	
}

/// <summary>
/// Follow camera tuning. It is serializable, so a component that holds it shows these fields as one
/// group in the Inspector.
/// </summary>
[System.Serializable]
public class CameraSmoothFollowSettings{

		
	public float distance = 10f;			// cam distance from its target
	public float height = 5f;				// cam height from its target
	public float viewHeightRatio = 0.5f;	// ratio between view height of the target and height of the camera		
	[Space(5)]
	public float heightDamping = 2f;		// damping time for height transitions smoothing
	public float rotationDamping = 3f;		// damping time for rotation transitions smoothing
	/// <summary>
	/// This gap separates the damping fields from the velocity-follow options in the Inspector.
	/// </summary>
	[Space(5)]		
	public bool followVelocity = true;		// camera automatically follows target velocity direction 
	public float velocityDamping = 5f;		// (automatic) direction follow damping time		
	
}

}
