/*
 * Makes this object trail a target each frame after movement. It eases its yaw and height toward
 * the target's, holds a fixed horizontal distance behind it, then faces it.
 */
using UnityEngine;

public class FollowShip : MonoBehaviour
{
	public Transform target;

	public static float distance = 10.0f; 
	public static float height = 14.0f; 
	private float heightDamping = 2.0f;
	private float rotationDamping = 3.0f;
	
	void LateUpdate ()
	{
		if (!target)
			return;
		
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;
		
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		
		// With rotationDamping 3 at 0.02 s per frame, each frame closes 6% of the remaining angle
		// gap.
		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

		Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
		
		transform.position = target.position;
		transform.position -= currentRotation * Vector3.forward * distance;
		
		transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);
		
		transform.LookAt(target);
	}
}
