// Stand-ins for the ZenFulcrum Track asset's cart, switcher and cart sound (the asset is served by
// no registry): a cart runs along its track's curve under Track.acceleration, Track.brakes and its
// Rigidbody's drag.
using UnityEngine;

namespace ZenFulcrum.Track
{
    public class TrackCart : MonoBehaviour
    {
        public Track CurrentTrack;
        /// <summary>Distance along CurrentTrack.</summary>
        public float trackPosition;
        float speed;

        void Update()
        {
            if (!CurrentTrack) return;
            var body = GetComponent<Rigidbody>();
            var dt = Time.deltaTime;
            if (speed < Track.acceleration.targetSpeed)
                speed = Mathf.MoveTowards(speed, Track.acceleration.targetSpeed, Track.acceleration.maxForce / body.mass * dt);
            if (speed > Track.brakes.targetSpeed)
                speed = Mathf.MoveTowards(speed, Track.brakes.targetSpeed, Track.brakes.maxForce / body.mass * dt);
            speed *= Mathf.Clamp01(1f - body.drag * dt);
            trackPosition += speed * dt;
            while (trackPosition > CurrentTrack.Length && CurrentTrack.NextTrack)
            {
                trackPosition -= CurrentTrack.Length;
                CurrentTrack = CurrentTrack.NextTrack;
            }
            if (trackPosition > CurrentTrack.Length)
            {
                trackPosition = CurrentTrack.Length;
                speed = 0f;
            }
            var pose = CurrentTrack.Curve.GetPointAt(trackPosition / CurrentTrack.Length);
            transform.position = CurrentTrack.transform.position + CurrentTrack.transform.rotation * pose.position;
            transform.rotation = CurrentTrack.transform.rotation * pose.rotation;
        }

        /// <summary>The cart's speed along the track's direction at the cart.</summary>
        public Vector3 GetVelocityOnTrack() { return transform.forward * speed; }
    }

    public class TrackSwitcher : MonoBehaviour
    {
        public bool Left, Right;
        public Track[] outgoingTracks;
        int current;

        /// <summary>Points this object's track at its next outgoing track.</summary>
        public void Switch()
        {
            current = (current + 1) % outgoingTracks.Length;
            GetComponent<Track>().NextTrack = outgoingTracks[current];
        }
    }

    /// <summary>The cart's rolling sound; the scripts only enable, disable or remove it.</summary>
    public class TrackCartSound : MonoBehaviour { }
}
