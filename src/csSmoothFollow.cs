using UnityEngine;


public class csSmoothFollow : MonoBehaviour
{
	public Transform target;
	public float distanceDamping;
	public float TargetDistance = 0.6f;
	private float m_Distance = 0.6f;
	public float height = 5.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;

	void Start()
	{
		// Starting at TargetDistance avoids an ease-in on the first frame.
		m_Distance = TargetDistance;
	}

	void LateUpdate()
	{
		// Early out if we don't have a target
		if (!target)
			return;
		
		// Calculate the current rotation angles
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;
		
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		
		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

		// Damp the height
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);

		// Convert the angle into a rotation
		Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		
		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		transform.position = target.position;

		// Eases toward TargetDistance at rate 6. At 60 FPS this closes 10% of the gap each frame.
		m_Distance = Mathf.Lerp(m_Distance, TargetDistance, 6f * Time.deltaTime);
		// Any distance above 1 snaps straight to TargetDistance instead of easing.
		if (m_Distance > 1f)
		{
			m_Distance = TargetDistance;
		}
		transform.position -= currentRotation * Vector3.forward * m_Distance;

		// Set the height of the camera
		transform.position = new Vector3(transform.position.x,
		                                 currentHeight,
		                                 transform.position.z);

		// Always look at the target

		transform.LookAt (target);
		// The roll is applied after LookAt, which would otherwise overwrite it.
		transform.Rotate(0,0,GameData.CameraZRotation);
	}
}
