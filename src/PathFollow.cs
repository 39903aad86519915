/*
 * Moves an object along the child transforms of PathFolder in a loop, and passes walkers marked
 * People over to the coaster. Update steps toward path[currentPoint] at speed units per second,
 * turns toward it either at once or by Slerp, and advances to the next point once within
 * reachDist. A People walker plays its walk animation and, after passing its second waypoint,
 * calls DestroyPeople 1.5 seconds later. DestroyPeople activates the walker's group of riders and
 * the Controls object through Riders.Instance, then removes the walker. Contact with a
 * Player-tagged object stops or removes the mover.
 */
using UnityEngine;

public class PathFollow : MonoBehaviour {

    public Transform PathFolder;
    /// <summary>
    /// Filled by GetComponentsInChildren, which includes PathFolder's own transform at index 0, so
    /// waypoints start at index 1.
    /// </summary>
    Transform[] path;

    public bool SlerpMovement = false;
    public bool LookAtMovement = false;

    public bool Movement = false;
    public bool People = false;
    public float speed = 5.0f;
    public float reachDist = 1.0f;
    /// <summary>
    /// Starts at 1 and wraps back to 1, so the folder's own transform at index 0 is never a target.
    /// </summary>
    public int currentPoint = 1;

    /// <summary>
    /// Ensures the DestroyPeople call is scheduled only once per walker.
    /// </summary>
    bool People_OnlyOnce = true;
    void Awake()
    {
        // Without a PathFolder, path stays null and Update does nothing.
        if (PathFolder != null)
            path = PathFolder.GetComponentsInChildren<Transform>();
        else
            PathFolder = null;
        if (path != null)
            print("Path Length:" + path.Length);
    }

    void Update()
    {
        if (PathFolder != null)
        {
            if (Movement)
            {
                if (People)
                {
                    this.GetComponent<Animation>().Play("WalkAnimation");

                    // currentPoint above 2 means the walker has reached waypoints 1 and 2 and is
                    // heading for the third.
                    if (currentPoint > 2 && People_OnlyOnce)
                    {
                        Invoke("DestroyPeople", 1.5f);
                        People_OnlyOnce = false;
                    }
                }
                //distance from current point
                float distance = Vector3.Distance(path[currentPoint].transform.position, transform.position);
                //move to the point
                transform.position = Vector3.MoveTowards(transform.position, path[currentPoint].transform.position, Time.deltaTime * speed);

                // LookAt turns straight to the waypoint. The Slerp branch turns a fraction speed *
                // deltaTime of the way each frame, which is 0.1 per frame at speed 5 and 0.02
                // seconds.
                if (LookAtMovement)
                {
                    transform.LookAt(path[currentPoint].transform.position);
                }
                else
                {


                    //get the direction of the next point
                    Vector3 dir = path[currentPoint].transform.position - transform.position;
                    //make a rotation looking at the direction
                    Quaternion rotation = Quaternion.LookRotation(dir);
                    //slerp smoothly rotates towards the target point
                    transform.rotation = Quaternion.Slerp(transform.rotation, rotation, speed * Time.deltaTime);
                }
                // distance was measured before this frame's move, so the reach test uses the
                // position from the start of the frame.
                if (distance <= reachDist)
                {
                    currentPoint++;
                }
                // Example: a folder with four child waypoints gives path.Length 5; after point 4
                // is reached, currentPoint becomes 5 and wraps to 1.
                if (currentPoint >= path.Length)
                {
                    currentPoint = 1;
                }
            }
        }
    }

    void DestroyPeople()
    {
        // Walker k_People turns on riders k-1, k+3, k+7, k+11 and k+15, every fourth index. The
        // four walkers together cover indexes 0 to 19, so RidersObj needs twenty entries.
        if (this.gameObject.name == "1_People")
        {
            Riders.Instance.RidersObj[0].gameObject.SetActive(true);
            Riders.Instance.RidersObj[4].gameObject.SetActive(true);
            Riders.Instance.RidersObj[8].gameObject.SetActive(true);
            Riders.Instance.RidersObj[12].gameObject.SetActive(true);
            Riders.Instance.RidersObj[16].gameObject.SetActive(true);
        }
        if (this.gameObject.name == "2_People")
        {
            Riders.Instance.RidersObj[1].gameObject.SetActive(true);
            Riders.Instance.RidersObj[5].gameObject.SetActive(true);
            Riders.Instance.RidersObj[9].gameObject.SetActive(true);
            Riders.Instance.RidersObj[13].gameObject.SetActive(true);
            Riders.Instance.RidersObj[17].gameObject.SetActive(true);
        }
        if (this.gameObject.name == "3_People")
        {
            Riders.Instance.RidersObj[2].gameObject.SetActive(true);
            Riders.Instance.RidersObj[6].gameObject.SetActive(true);
            Riders.Instance.RidersObj[10].gameObject.SetActive(true);
            Riders.Instance.RidersObj[14].gameObject.SetActive(true);
            Riders.Instance.RidersObj[18].gameObject.SetActive(true);
        }
        if (this.gameObject.name == "4_People")
        {
            Riders.Instance.RidersObj[3].gameObject.SetActive(true);
            Riders.Instance.RidersObj[7].gameObject.SetActive(true);
            Riders.Instance.RidersObj[11].gameObject.SetActive(true);
            Riders.Instance.RidersObj[15].gameObject.SetActive(true);
            Riders.Instance.RidersObj[19].gameObject.SetActive(true);
        }
        // Every walker that runs DestroyPeople activates Controls, whatever its name is.
        Riders.Instance.Controls.gameObject.SetActive(true);
        Destroy(this.gameObject);
    }
    void OnDrawGizmos()
    {

        // Starts at 1 to leave out the folder's own transform; path is filled only in Awake.
        if (path != null)
        for (int i = 1; i < path.Length; ++i)
        {
            if (path[i] != null)
            {
                Gizmos.DrawSphere(path[i].position, reachDist);

            }
        }
    }

    void OnTriggerEnter(Collider col)
    {
        // On trigger contact with a Player, a non-People mover stops by disabling this script,
        // while a People walker is destroyed.
        if (!People)
        {
            if (col.gameObject.tag == "Player")
            {
                GetComponent<PathFollow>().enabled = false;
            }
        }
        else
        {
            if (col.gameObject.tag == "Player")
            {
                Destroy(this.gameObject);
            }
        }
    }

    void OnCollisionEnter(Collision col)
    {
        // A physical collision with a Player destroys any mover, People or not, unlike the trigger
        // case.
        if (col.gameObject.tag == "Player")
        {
            Destroy(this.gameObject);

        }
    }
}
