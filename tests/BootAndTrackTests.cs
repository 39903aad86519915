using System.Linq;
using UnityEngine;
using Xunit;
using ZenFulcrum.Track;

public class BootAndTrackTests : GameTest
{
    [Fact]
    public void BootStoresPanelZeroAndLoadsMainMenu()
    {
        // PanelNumber starts at a non-zero value, so reading 0 afterwards shows that the loading
        // scene wrote it.
        PlayerPrefs.SetInt("PanelNumber", 4);
        // The scene builder for "Loading" only adds LoadingPlayerPrefsHandling to an object named
        // Loader; all that the test checks comes from that script.
        Engine.RegisterScene("Loading", () => Active("Loader").AddComponent<LoadingPlayerPrefsHandling>());
        Application.LoadLevel("Loading");
        // The first frame only has to switch to the loading scene. The move on to MainMenu is
        // expected one frame later, once the script has run.
        Engine.Frame();
        Assert.Equal("Loading", Application.loadedLevelName);

        Engine.Frame();
        Assert.Equal(0, PlayerPrefs.GetInt("PanelNumber"));
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    /// <summary>A rail quad straddling z = 0, a start cap at z = -0.5 and an end cap at z = 0.5.</summary>
    static Mesh RailMesh()
    {
        return new Mesh
        {
            vertices = new[] { new Vector3(-0.5f, 0, -0.5f), new Vector3(0.5f, 0, -0.5f), new Vector3(-0.5f, 0, 0.5f), new Vector3(0.5f, 0, 0.5f),
                new Vector3(-0.5f, 0, -0.5f), new Vector3(0.5f, 0, -0.5f), new Vector3(0, 1, -0.5f),
                new Vector3(-0.5f, 0, 0.5f), new Vector3(0.5f, 0, 0.5f), new Vector3(0, 1, 0.5f) },
            normals = Enumerable.Repeat(Vector3.up, 10).ToArray(),
            uv = new Vector2[10],
            triangles = new[] { 0, 1, 2, 1, 3, 2, 4, 5, 6, 7, 8, 9 },
        };
    }

    /// <summary>
    /// Builds a track that curves from the origin, heading +z, to (10, 0, 10), turned 90 degrees
    /// about y, so it ends heading +x. It gets a tie every 3 units and the given NextTrack. All
    /// fields are set before activation, so the mesh built in Track.Start during the next
    /// Engine.Frame uses them.
    /// </summary>
    static Track MakeTrack(Track next)
    {
        var go = Make("Track");
        go.AddComponent<MeshFilter>();
        var track = go.AddComponent<Track>();
        track.endPosition = new Vector3(10, 0, 10);
        track.endRotation = Quaternion.Euler(0, 90, 0);
        track.tieInterval = 3f;
        track.NextTrack = next;
        track.railMesh = RailMesh();
        // The tie mesh is a single triangle whose first corner sits at the tie's origin. That is
        // why the first tie vertex can be compared with a curve position.
        track.tieMesh = new Mesh { vertices = new[] { Vector3.zero, Vector3.right, Vector3.up }, normals = new Vector3[3], uv = new Vector2[3], triangles = new[] { 0, 1, 2 } };
        go.SetActive(true);
        return track;
    }

    /// <summary>
    /// `open` has no NextTrack and `joined` leads into `open`. The test expects joined to have
    /// exactly one cap face, 3 vertices, fewer than open.
    /// </summary>
    [Fact]
    public void TrackBuildsRailsCapsAndTiesAlongItsCurve()
    {
        var open = MakeTrack(null);
        var joined = MakeTrack(open);
        Engine.Frame();

        var curve = open.Curve;
        // These counts mirror how the test expects the generator to divide the curve. A length of
        // 16 would give steps = round(2 * 16) = 32 and ties = (int)(16 / 3) = 5.
        int steps = (int)Mathf.Round(open.resolution * open.Length);
        var vertices = open.GetComponent<MeshFilter>().mesh.vertices;
        int ties = (int)(open.Length / 3f);
        // Four rail corners per segment, a cap face at each open end, three corners per tie.
        Assert.Equal(steps * 4 + 2 * 3 + ties * 3, vertices.Length);
        Assert.Equal(steps * 4 + 3 + ties * 3, joined.GetComponent<MeshFilter>().mesh.vertices.Length);
        // Rail vertices come first. The quad's z = -0.5 edge lands on a segment's start pose and
        // its z = 0.5 edge on the segment's end pose, each corner offset sideways by its x. So
        // vertices[3] is the right corner at fraction 1/steps, and the last rail vertex is the
        // right corner at the curve's end.
        Assert.True(Vector3.Distance(curve.GetPointAt(0) * new Vector3(-0.5f, 0, 0), vertices[0]) < 1e-3f);
        Assert.True(Vector3.Distance(curve.GetPointAt(1f / steps) * new Vector3(0.5f, 0, 0), vertices[3]) < 1e-3f);
        Assert.True(Vector3.Distance(curve.GetPointAt(1) * new Vector3(0.5f, 0, 0), vertices[steps * 4 - 1]) < 1e-3f);
        Assert.True(Vector3.Distance(new Vector3(10, 0, 10), curve.GetPointAt(1).position) < 1e-3f);
        // The 6 cap vertices follow the rail vertices, so the first tie starts right after them.
        var firstTie = vertices[steps * 4 + 6];
        // Ties sit at the middle of equal sections of the length: the first at half of Length /
        // ties.
        var interval = open.Length / ties;
        Assert.True(Vector3.Distance(curve.GetPointAt(interval / 2 / open.Length).position, firstTie) < 1e-3f);

        // Taking the rail mesh away leaves only the ties.
        var generator = new TrackMeshGenerator();
        generator.SetMeshes(open.railMesh, open.tieMesh);
        // The second SetMeshes call replaces the rail mesh with null. The test expects this to
        // drop the rail quads and both caps, leaving only the tie triangles.
        generator.SetMeshes(null, open.tieMesh);
        var mesh = new Mesh();
        generator.GenerateMesh(mesh, open);
        Assert.Equal(ties * 3, mesh.vertices.Length);
    }
}
