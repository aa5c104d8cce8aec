using UnityEngine;

public class BillboardPlane : MonoBehaviour
{

    public Transform CameraTransform;
    public bool rotated = true;
    // Use this for initialization
    void Start()
    {
        // Get camera reference
        CameraTransform = Camera.main.transform;
    }
	
    // Update is called once per frame
    void Update()
    {
        // Look at camera
        transform.LookAt(CameraTransform.position);

        // Rotate in perpendicular axis
        transform.Rotate(rotated ? 90 : 0, 0, rotated ? 0 : 90);
    }
}
