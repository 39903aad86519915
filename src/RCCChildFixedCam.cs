/*
 * Each frame, aims this object at the player, doing nothing until one is assigned.
 */
using UnityEngine;

public class RCCChildFixedCam : MonoBehaviour {

    [HideInInspector]public Transform player;
    public float distance = 50f;

    void Update () {

        if(!player)
            return;

        transform.LookAt(player.position);
    }

}
