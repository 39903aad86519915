/*
 * Keeps the riders inert during the ride and releases them as physics ragdolls on a crash. Awake
 * publishes Instance and picks the camera that matches SelectCoster.SelectedCoster, and Start
 * calls DisablingRagdoll. EnablingRagdoll detaches the riders, stops their animation, switches on
 * their rigidbodies and colliders with an upward push, and sets RunUpdate. From then on, Update
 * keeps CameraObj aimed at ActivePlayerAddress.
 */
using UnityEngine;

public class Ragdoll_Enabling_Disabling : MonoBehaviour {
    public static Ragdoll_Enabling_Disabling Instance;

    public GameObject Coster1_Camera;
    public GameObject Coster2_Camera;
    public GameObject Coster3_Camera;
    public GameObject Coster4_Camera;
    public GameObject Coster5_Camera;

    /// <summary>
    /// Keeps its Inspector value when SelectedCoster is outside 1 to 5.
    /// </summary>
    public GameObject CameraObj;

    /// <summary>
    /// False until EnablingRagdoll sets it; while it is true, ActivePlayerAddress must refer to an
    /// object for Update's LookAt.
    /// </summary>
    public bool RunUpdate;

    /// <summary>
    /// Static, so it is shared by every instance and keeps its value across scene loads until it is
    /// reassigned.
    /// </summary>
    public static GameObject ActivePlayerAddress;
    void Awake()
    {
        Instance = this;

        if (SelectCoster.SelectedCoster == 1)
        {
            CameraObj = Coster1_Camera;
        }
        else if (SelectCoster.SelectedCoster == 2)
        {
            CameraObj = Coster2_Camera;
        }
        else if (SelectCoster.SelectedCoster == 3)
        {
            CameraObj = Coster3_Camera;
        }
        else if (SelectCoster.SelectedCoster == 4)
        {
            CameraObj = Coster4_Camera;
        }
        else if (SelectCoster.SelectedCoster == 5)
        {
            CameraObj = Coster5_Camera;
        }
    }

    void Start()
    {
        // Riders start kinematic, with capsule colliders off and inactive, until their walker
        // turns them on. This waits for Start, when Riders.Awake has set Riders.Instance.
        DisablingRagdoll();
    }

    void Update()
    {
        if (RunUpdate)
        {
            CameraObj.transform.LookAt(ActivePlayerAddress.transform);
        }
    }
	public void DisablingRagdoll () {

        // Each rider's rigidbodies are made kinematic and its capsule colliders turned off before
        // the rider itself is deactivated.
        for(int i = 0; i < Riders.Instance.RidersObj.Length; i++)
        {
            foreach (Rigidbody child in Riders.Instance.RidersObj[i].GetComponentsInChildren<Rigidbody>())
            {
                child.isKinematic = true;
            }
            foreach (CapsuleCollider child in Riders.Instance.RidersObj[i].GetComponentsInChildren<CapsuleCollider>())
            {
                child.enabled = false;
            }
            Riders.Instance.RidersObj[i].SetActive(false);
         
        }
    }
    public void EnablingRagdoll()
    {
        RunUpdate = true;
        // Detaching this object and every rider means later motion of their old parents no longer
        // carries them.
        transform.parent = null;
        for (int i = 0; i < Riders.Instance.RidersObj.Length; i++)
        {
            
            Riders.Instance.RidersObj[i].transform.parent = null;
            // Cancels any pending RandomAnimation invoke on AnimationHandling, and the rider's
            // Animation is disabled, so animation no longer drives the bodies that physics now
            // moves.
            AnimationHandling.Instance.CancelInvoke("RandomAnimation");
            Riders.Instance.RidersObj[i].GetComponent<Animation>().enabled = false;
            foreach (Rigidbody child in Riders.Instance.RidersObj[i].GetComponentsInChildren<Rigidbody>())
            {
                child.isKinematic = false;
                // Each body gets one push of force 100 along this object's up axis, in the default
                // Force mode.
                child.AddForce(transform.up * 100f);
            }
            foreach (CapsuleCollider child in Riders.Instance.RidersObj[i].GetComponentsInChildren<CapsuleCollider>())
            {
                child.enabled = true;
            }
        }
    }
}
