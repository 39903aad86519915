// Stand-in for the ZenFulcrum Track asset's Track, its curve and helpers (the asset is served by no
// registry): a track is a curve in its local space from the origin heading +z to a set end pose,
// and it builds its mesh with the game's TrackMeshGenerator.
using System.Collections.Generic;
using UnityEngine;

namespace ZenFulcrum.Track
{
    public class Track : MonoBehaviour
    {
        public class SpeedAndForce
        {
            public float targetSpeed, maxForce;
        }

        /// <summary>Shared by every track: carts speed up to acceleration and slow down to brakes.</summary>
        public static SpeedAndForce acceleration = new SpeedAndForce(), brakes = new SpeedAndForce();

        public float resolution = 2f, tieInterval = 1f;
        public bool forceEndCaps;
        public Track NextTrack, PrevTrack;
        public Vector3 endPosition = new Vector3(0, 0, 10);
        public Quaternion endRotation = Quaternion.identity;
        public Mesh railMesh, tieMesh;
        TrackCurve curve;

        /// <summary>Made from the end pose on first use.</summary>
        public TrackCurve Curve { get { return curve ?? (curve = new TrackCurve(endPosition, endRotation)); } }
        public float Length { get { return Curve.Length; } }

        void Start()
        {
            var filter = GetComponent<MeshFilter>();
            if (!filter) return;
            var generator = new TrackMeshGenerator();
            generator.SetMeshes(railMesh, tieMesh);
            generator.GenerateMesh(filter.mesh, this);
        }
    }

    /// <summary>A cubic Bezier from the origin heading +z to the end pose, measured by arc length.</summary>
    public class TrackCurve
    {
        const int Samples = 100;
        readonly Vector3 p1, p2, p3;
        readonly Quaternion endRotation;
        readonly float[] arc = new float[Samples + 1];

        public TrackCurve(Vector3 end, Quaternion endRotation)
        {
            this.endRotation = endRotation;
            var handle = end.magnitude / 3f;
            p1 = Vector3.forward * handle;
            p2 = end - endRotation * Vector3.forward * handle;
            p3 = end;
            for (int i = 1; i <= Samples; i++)
                arc[i] = arc[i - 1] + Vector3.Distance(Point((i - 1) / (float)Samples), Point(i / (float)Samples));
        }

        public float Length { get { return arc[Samples]; } }

        Vector3 Point(float u)
        {
            float v = 1 - u;
            return 3 * v * v * u * p1 + 3 * v * u * u * p2 + u * u * u * p3;
        }

        Vector3 Tangent(float u)
        {
            float v = 1 - u;
            return 3 * v * v * p1 + 6 * v * u * (p2 - p1) + 3 * u * u * (p3 - p2);
        }

        /// <summary>The pose at fraction t of the length, turned along the tangent.</summary>
        public SimpleTransform GetPointAt(float t)
        {
            var distance = Mathf.Clamp01(t) * Length;
            int i = 1;
            while (i < Samples && arc[i] < distance) i++;
            var span = arc[i] - arc[i - 1];
            var u = (i - 1 + (span > 0 ? (distance - arc[i - 1]) / span : 0)) / Samples;
            var up = Quaternion.Slerp(Quaternion.identity, endRotation, t) * Vector3.up;
            return new SimpleTransform(Point(u), Quaternion.LookRotation(Tangent(u), up));
        }

        /// <summary>One pose at each distance start, start + interval, ... up to the length.</summary>
        public IEnumerable<SimpleTransform> GetIntervals(float start, float interval)
        {
            for (var d = start; d <= Length + 1e-4f; d += interval)
                yield return GetPointAt(d / Length);
        }
    }

    public class SimpleTransform
    {
        public Vector3 position;
        public Quaternion rotation;

        public SimpleTransform(Vector3 position, Quaternion rotation)
        {
            this.position = position;
            this.rotation = rotation;
        }

        public static Vector3 operator *(SimpleTransform t, Vector3 v) { return t.position + t.rotation * v; }
    }

    public static class ListExtensions
    {
        /// <summary>Makes room for count more items.</summary>
        public static void EnsureSpace<T>(this List<T> list, int count)
        {
            if (list.Capacity < list.Count + count) list.Capacity = list.Count + count;
        }
    }
}
