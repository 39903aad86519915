using UnityEngine;

namespace ZenFulcrum.Track
{
/**
	This component spins a wheel to match the speed of its parent TrackCart along the track.
 */
public class WheelSpin : MonoBehaviour
{
	protected TrackCart cart;
	protected Rigidbody rb;
	
	public float wheelRadius = 0.25f;

	protected void Start ()
	{
		cart = gameObject.GetComponentInParent<TrackCart>();
		if (!cart) {
			Debug.LogWarning("No parent TrackCart, cannot spin wheels", this);
			return;
		}
		rb = cart.GetComponent<Rigidbody>();
	}


	protected void Update()
	{
		if (!cart || !cart.CurrentTrack) return;
		
		var rot = transform.rotation;
		// The forward part of the track velocity times frame time is the distance rolled this
		// frame.
		var velo = Vector3.Dot(cart.GetVelocityOnTrack(), cart.transform.forward) * Time.deltaTime;
		// Distance over circumference, in degrees. With radius 0.25, one unit of travel is about
		// 229 degrees.
		var ang = (velo / (2 * Mathf.PI * wheelRadius)) * 360;
		rot = Quaternion.AngleAxis(ang, cart.transform.right) * rot;
		transform.rotation = rot;
	}
}

}
