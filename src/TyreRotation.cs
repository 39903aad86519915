using UnityEngine;

// This script handles the tyres of the Loader Truck also front white board rotation to control the loader truck
public class TyreRotation : MonoBehaviour {

    public GameObject Tyre; // Its the tyre of the Loader truck which is to be rotated accordingly

    private Quaternion TempRot; // Rotation Var. To Store in previous Rotations so that its not reset
    private Quaternion TempRot2; // Rotation Var. To Store in previous Rotations so that its not reset

	// Update is called once per frame
	void Update () {
        
        // The branch is chosen by the object's name, so renaming the object in the scene changes
        // its behaviour.
        if(gameObject.name == "FrontHandle"){ // For Front white board

            // Keeps only the local Y angle, so the board can only turn left and right.
            Vector3 localAngle = transform.localEulerAngles;
            localAngle.x = 0;
            localAngle.z = 0;

            transform.localEulerAngles = localAngle; // Reset the X axis and Z axis to control its Y axis Only
            
        } else if (gameObject.name == "Tyre") { // For Tyre
            // Zeroing the quaternion's y and z is not an Euler reset. The local Euler clear below
            // is what leaves only the X angle.
            TempRot2 = Tyre.transform.rotation;
            TempRot.x = TempRot2.y;
            TempRot2.y = 0;
            TempRot2.z = 0;
            transform.rotation = TempRot2; // Reset the Y axis and Z axis to rotate its X axis only

            Vector3 localAngle = transform.localEulerAngles;
            localAngle.y = 0;
            localAngle.z = 0;

            transform.localEulerAngles = localAngle; // Now its only rotating in X axis
            
        }else{
            // Any other object copies the Tyre object's world rotation exactly.
            transform.rotation = Tyre.transform.rotation;// Along with the box rotation its rotate
        }
    }
}
