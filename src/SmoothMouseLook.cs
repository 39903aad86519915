using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Smooths the look by averaging the accumulated angles of recent frames. Input comes from the
/// CnInputManager "Horizontal" and "Vertical" axes.
/// </summary>
[AddComponentMenu("Camera-Control/Smooth Mouse Look")]
public class SmoothMouseLook : MonoBehaviour 
{

	public enum RotationAxes { MouseXAndY = 0, MouseX = 1, MouseY = 2 }
	public RotationAxes axes = RotationAxes.MouseXAndY;

	public float sensitivityX = 15F;
	public float sensitivityY = 15F;
	
	public float minimumX = -360F;
	public float maximumX = 360F;
	
	public float minimumY = -60F;
	public float maximumY = 60F;
    private float rotationX ;
    private float rotationY ; 

    private float rotAverageX;
    private float rotAverageY; 
    private Quaternion originalRotation;
		
	
	List<float> rotArrayX = new List<float>(); 
   
    List<float> rotArrayY = new List<float>();  
    /// <summary>
    /// Size of the averaging window. After each add, the oldest entry is dropped once Count reaches
    /// this value, so 20 averages at most 19 samples. It must be above 1, or the list empties and
    /// the average divides by zero.
    /// </summary>
    public float frameCounter  = 20;
	
	void Update ()
	{

		if (axes == RotationAxes.MouseXAndY)
		{
			//Resets the average rotation
			rotAverageY  = 0f;
			rotAverageX  = 0f;

            // Pitch is clamped before it is stored, so the running target never leaves its limits.
            // Yaw accumulates unbounded and is only limited after averaging.
            rotationY = Mathf.Clamp(rotationY + CnControls.CnInputManager.GetAxis("Vertical") * sensitivityY, minimumY, maximumY); 
            rotationX += CnControls.CnInputManager.GetAxis("Horizontal") * sensitivityX;
			//Add the current rotation to the list
            rotArrayY.Add(rotationY); 
            rotArrayX.Add(rotationX);  

			//Keep the list the same number as frames by removing the oldest
            if (rotArrayY.Count >= frameCounter)
            {
                rotArrayY.RemoveAt(0);
            }
            if (rotArrayX.Count >= frameCounter)
            {
                rotArrayX.RemoveAt(0);
            }

			//Get the average of all the numbers in the list
            for (int j = 0; j < rotArrayY.Count; j++)
            {
                rotAverageY += rotArrayY[j];
            }
            for (int i = 0; i < rotArrayX.Count; i++) 
            {
                rotAverageX += rotArrayX[i];
            }

            //divide by list size for average
            rotAverageY /= rotArrayY.Count; 
            rotAverageX /= rotArrayX.Count; 

			//Clamp all values between their minimum and maximum
            rotAverageY = ClampAngle(rotAverageY, minimumY, maximumY); 
            // With the default limits of plus and minus 360, the clamp on X only wraps the angle
            // and never restricts it.
            rotAverageX = ClampAngle(rotAverageX, minimumX, maximumX); 
            
			//Use the average float values to calculate the quaternion
            Quaternion yQuaternion = Quaternion.AngleAxis(rotAverageY, Vector3.left); 
            Quaternion xQuaternion = Quaternion.AngleAxis(rotAverageX, Vector3.up); 
			
			//Use the quaternion values to rotate the GameObject
            transform.localRotation = originalRotation * xQuaternion * yQuaternion; 
        }//If only one type of rotation axis is being used...
        else if (axes == RotationAxes.MouseX)
        {
            //Same as above but only with one set of values
            rotAverageX = 0f;
            rotationX += CnControls.CnInputManager.GetAxis("Horizontal") * sensitivityX; 
            rotArrayX.Add(rotationX);  
            if (rotArrayX.Count >= frameCounter)
            {
                rotArrayX.RemoveAt(0);
            }
            for (int i = 0; i < rotArrayX.Count; i++)
            {
                rotAverageX += rotArrayX[i];
            }
            rotAverageX /= rotArrayX.Count;

            rotAverageX = ClampAngle(rotAverageX, minimumX, maximumX);

            
            Quaternion xQuaternion = Quaternion.AngleAxis(rotAverageX, Vector3.up); 
            transform.localRotation = originalRotation * xQuaternion;  
        }//If only the up and down direction is being used...
        else 
        {
            //Same as above
            rotAverageY = 0f; 
            rotationY = Mathf.Clamp(rotationY + CnControls.CnInputManager.GetAxis("Vertical") * sensitivityY, minimumY, maximumY); 
            rotArrayY.Add(rotationY); 
            if (rotArrayY.Count >= frameCounter)
            {
                rotArrayY.RemoveAt(0);
            }
            for (int j = 0; j < rotArrayY.Count; j++)
            {
                rotAverageY += rotArrayY[j];
            }
            rotAverageY /= rotArrayY.Count; 

            rotAverageY = ClampAngle(rotAverageY, minimumY, maximumY); 

            Quaternion yQuaternion = Quaternion.AngleAxis(rotAverageY, Vector3.left); 
            transform.localRotation = originalRotation * yQuaternion;  
        }
    }
	

	void Start ()
	{
		// Make the rigid body not change rotation
		if (GetComponent<Rigidbody>())
			GetComponent<Rigidbody>().freezeRotation = true;
		
		// Taken in Start, so any rotation set in the scene is kept as the base.
		originalRotation = transform.localRotation;

    }



    /// <summary>
    /// The % operator keeps the sign, so angles wrap into the open range -360 to 360 before the
    /// clamp. For example, 370 becomes 10 and -370 becomes -10.
    /// </summary>
    public static float ClampAngle(float angle, float min, float max)
	{
        angle = angle % 360;
        if ((angle >= -360F) && (angle <= 360F))
        {
            if (angle < -360F)
            {
                angle += 360F;
            } 
            if (angle > 360F)
            {
                angle -= 360F;
            }
        }
        return Mathf.Clamp(angle, min, max);
    }
}
