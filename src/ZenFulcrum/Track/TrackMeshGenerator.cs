using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace ZenFulcrum.Track
{

/**
	This component is used to generate a mesh for a Track component.
	It's split off to make Mesh read/write and spawn less spooky.
 */
public class TrackMeshGenerator
{
	/// <summary>
	/// Upper bound on cross ties per track, so a long track or a tiny tieInterval cannot blow up
	/// the vertex count.
	/// </summary>
	const int MaxTiesCount = 800;
	/// <summary> Original unadultarated mesh </summary>
	protected Mesh sourceRailMesh;
	protected Mesh tieMesh;

	/// <summary>
	/// Rail and cap triangles split out of sourceRailMesh by SetMeshes; null when the source had
	/// none of that kind.
	/// </summary>
	protected MiniMesh railMesh;
	protected MiniMesh capMesh;

	protected struct Vertex
	{
		public Vector3 pos;
		public Vector3 normal;
		public Vector2 uv;
	}

	protected class MiniMesh
	{
		public List<Vertex> verts = new List<Vertex>();
		public List<int> tris = new List<int>();
	}

	private delegate void _addFaceSig(int v1, int v2, int v3, Dictionary<int, int> mapping, MiniMesh dest);

	protected float[] GetSteps(Track track)
	{
		// One segment per 1/resolution units of length, clamped to 1..300. For example, resolution
		// 2 on a 40 long track gives 80 segments and 81 t values from 0 to 1 inclusive.
		int steps = (int)Mathf.Clamp(Mathf.Round(track.resolution * track.Length), 1, 300);
		var stepTs = new float[steps + 1];
		for (int i = 0; i <= steps; i++) {
			stepTs[i] = i / (float)steps;
		}
		return stepTs;
	}

	public void SetMeshes(Mesh sourceRailMesh, Mesh tieMesh)
	{
		this.tieMesh = tieMesh;
		// An unchanged source mesh keeps the cached split, so only the tie mesh is refreshed.
		if (this.sourceRailMesh == sourceRailMesh) return;
		this.sourceRailMesh = sourceRailMesh;
		if (!sourceRailMesh) { railMesh = null; capMesh = null; return; }

		railMesh = new MiniMesh();
		capMesh = new MiniMesh();

		var verts = sourceRailMesh.vertices;
		var normals = sourceRailMesh.normals;
		var uvs = sourceRailMesh.uv;
		var tris = sourceRailMesh.triangles;

		// Separate mappings per destination, so a source vertex used by both rail and cap faces is
		// copied once into each.
		var railVertMapping = new Dictionary<int, int>();
		var capVertMapping = new Dictionary<int, int>();

		//Adds a unique vertex to a mini mesh (if needed) and returns the id of that vertex to use.
		Func<int, Dictionary<int, int>, MiniMesh, int> mapVert = (v, mapping, dest) => {
			int n;
			if (mapping.TryGetValue(v, out n)) return n;
			dest.verts.Add(new Vertex {
				pos = verts[v],
				normal = normals[v],
				uv = uvs[v],
			});
			n = dest.verts.Count - 1;
			mapping[v] = n;
			return n;
		};

		//Adds a triangle of the specified verts (in the source mesh) to the dest mini mesh.
		_addFaceSig addFace = (v1, v2, v3, mapping, dest) => {
			v1 = mapVert(v1, mapping, dest);
			v2 = mapVert(v2, mapping, dest);
			v3 = mapVert(v3, mapping, dest);
			dest.tris.Add(v1);
			dest.tris.Add(v2);
			dest.tris.Add(v3);
		};

		for (int i = 0; i < tris.Length; i += 3) {
			int v1 = tris[i + 0];
			int v2 = tris[i + 1];
			int v3 = tris[i + 2];

			// Counts corners with z <= 0. A face with every corner on one side of z = 0 is a cap
			// face, and one that straddles z = 0 is a rail face stretched between samples.
			int capVerts = (verts[v1].z > 0 ? 0 : 1) + (verts[v2].z > 0 ? 0 : 1) + (verts[v3].z > 0 ? 0 : 1);
			if (capVerts == 0 || capVerts == 3) { //are the verts for the cap?
				addFace(v1, v2, v3, capVertMapping, capMesh);
			} else {
				addFace(v1, v2, v3, railVertMapping, railMesh);
			}
		}

		// Empty parts become null so GenerateMesh skips them.
		if (railMesh.tris.Count == 0) railMesh = null;
		if (capMesh.tris.Count == 0) capMesh = null;
	}

	public void GenerateMesh(Mesh mesh, Track track)
	{
		// Nothing to draw, so any previous geometry is dropped.
		if (railMesh == null && capMesh == null && !tieMesh) {
			mesh.Clear();
			return;
		}
		var verts = new List<Vector3>();
		var normals = new List<Vector3>();
		var uvs = new List<Vector2>();
		var tris = new List<int>();

		if (railMesh != null)
		{
			int triBase = verts.Count;

			SimpleTransform firstStep = null;

			var steps = GetSteps(track);
			int vertLengthUpper = (steps.Length - 1) * railMesh.verts.Count;
			int triLengthUpper = (steps.Length - 1) * railMesh.tris.Count;
			verts.EnsureSpace(vertLengthUpper);
			normals.EnsureSpace(vertLengthUpper);
			uvs.EnsureSpace(vertLengthUpper);
			tris.EnsureSpace(triLengthUpper);

			// Each pair of consecutive samples gets one copy of the rail mesh.
			foreach (var step in steps)
			{
				var curStep = track.Curve.GetPointAt(step);

				if (firstStep != null)
				{
					//We add the next step before computing this one, so we can skip the first step.
					int stepBase = verts.Count;

					foreach (var v in railMesh.verts)
					{
						var pos = v.pos;

						//distance the left and right sides of the track apart
						float railOffset = .5f;
						// Corners at negative z hang off the previous sample and the rest off the
						// current one. The 0.5 shift puts a corner at z = -0.5 exactly on the
						// previous sample and one at z = 0.5 on the current one.
						if (pos.z < 0) { //Left track
							pos.z += railOffset;
							Vector3 worldPos = firstStep * pos;
							
							verts.Add(worldPos);
							normals.Add(firstStep.rotation * v.normal);
							uvs.Add(v.uv);

						} else {
							pos.z -= railOffset;
							Vector3 worldPos = curStep * pos;
							
							verts.Add(worldPos);
							normals.Add(curStep.rotation * v.normal);
							uvs.Add(v.uv);
						}
					}
					foreach (var t in railMesh.tris)
					{
						tris.Add(t + stepBase + triBase);
					}
				}
				firstStep = curStep;
			}
		}
		
		if (capMesh != null)
		{
			// Caps go only on an end with no neighbouring track, unless forceEndCaps is set.
			if (!track.NextTrack || !track.PrevTrack || track.forceEndCaps) {
				var capVerts = new List<Vector3>();
				var capNormals = new List<Vector3>();
				var capUvs = new List<Vector2>();
				var capTris = new List<int>();

				// The start cap is placed at the track's local origin, not at GetPointAt(0).
				var firstStep = new SimpleTransform(Vector3.zero, Quaternion.identity);
				var lastStep = track.Curve.GetPointAt(1);

				// 0, 1 or 2 open ends, each needing about half of the cap mesh.
				int capCount = (track.PrevTrack ? 0 : 1) + (track.NextTrack ? 0 : 1);
				int vertLengthUpper = capCount * capMesh.verts.Count / 2;
				int triLengthUpper = capCount * capMesh.tris.Count / 2;
				verts.EnsureSpace(vertLengthUpper);
				normals.EnsureSpace(vertLengthUpper);
				uvs.EnsureSpace(vertLengthUpper);
				tris.EnsureSpace(triLengthUpper);

				for (int i = 0; i < capMesh.tris.Count; i += 3) {
					//Each face is just facing one way, so we have to create the cap for just one end of the rail.
					var tv = capMesh.verts[capMesh.tris[i]];

					float dir;
					SimpleTransform step;

					// The first corner's z decides start or end cap. The plus or minus 0.5 shift
					// moves the face onto that end.
					if (tv.pos.z < 0) {
						if (track.PrevTrack && !track.forceEndCaps) continue;
						dir = 0.5f;
						step = firstStep;
					} else {
						if (track.NextTrack && !track.forceEndCaps) continue;
						dir = -0.5f;
						step = lastStep;
					}

					for (int j = 0; j < 3; j++) {
						int cv = capMesh.tris[i + j];
						var v = capMesh.verts[cv];

						var pos = v.pos;
						pos.z += dir;

						// Cap corners are not shared; every face gets three new vertices.
						capTris.Add(capVerts.Count);
						capVerts.Add(step * pos);
						capNormals.Add(step.rotation * v.normal);
						capUvs.Add(v.uv);
					}
				}

				// Cap indices are relative to capVerts and are rebased onto the combined list
				// here.
				int capTriBase = verts.Count;
				verts.AddRange(capVerts);
				normals.AddRange(capNormals);
				uvs.AddRange(capUvs);
				foreach (var t in capTris) {
					tris.Add(t + capTriBase);
				}
			}
		}

		if (tieMesh)
		{
			// add cross ties

			var trackLen = track.Length;

			// Tie instances should not exceed a fixed amount.
			var tieCount = Mathf.Floor(trackLen/track.tieInterval);
			if (track.tieInterval <= 0) tieCount = 0; // avoid invalid math on invalid settings
			if (tieCount > MaxTiesCount) tieCount = MaxTiesCount; // restrict to upper limit

			var trackInterval = trackLen/tieCount;

			float tailLen = .5f*trackInterval; // we need one in the middle and then spread out the rest

			var sourceVerts = tieMesh.vertices;
			var sourceNormals = tieMesh.normals;
			var sourceUVs = tieMesh.uv;
			var sourceTris = tieMesh.triangles;

			int vertLengthUpper = (int)tieCount*sourceVerts.Length;
			int triLengthUpper = (int)tieCount*sourceTris.Length;
			verts.EnsureSpace(vertLengthUpper);
			normals.EnsureSpace(vertLengthUpper);
			uvs.EnsureSpace(vertLengthUpper);
			tris.EnsureSpace(triLengthUpper);

			var tieTransform = track.Curve.GetIntervals(tailLen, trackInterval);
			using (var tieEnumerator = tieTransform.GetEnumerator())
			{
				for (int i = 0; i < tieCount; ++i)
				{
					// Stops early if the curve yields fewer positions than tieCount.
					if (!tieEnumerator.MoveNext()) // enforced max control
					{
						// This should never happen because of all the math going on but...
						Debug.LogWarning("Tie count didn't match up", track);
						break;
					}
					var curTie = tieEnumerator.Current;
					int tieBase = verts.Count;
					for (int j = 0; j < sourceVerts.Length; j++)
					{
						verts.Add(curTie * sourceVerts[j]);
					}
					for (int j = 0; j < sourceNormals.Length; j++)
					{
						normals.Add(curTie.rotation * sourceNormals[j]);
					}
					for (int j = 0; j < sourceUVs.Length; j++)
					{
						uvs.Add(sourceUVs[j]);
					}
					for (int j = 0; j < sourceTris.Length; j++)
					{
						tris.Add(tieBase + sourceTris[j]);
					}
				}
			}
		}
		// Clear first so the new vertex array is not checked against the old triangles. Vertices
		// must be set before triangles.
		mesh.Clear();
		mesh.vertices = verts.ToArray();
		mesh.normals = normals.ToArray();
		mesh.uv = uvs.ToArray();
		mesh.triangles = tris.ToArray();
	}
}

}
