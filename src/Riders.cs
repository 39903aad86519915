/*
 * Singleton that holds the rider objects and the Controls object. Awake sets Instance, and Start
 * hides Controls until a walker's DestroyPeople shows it again.
 */
using UnityEngine;

public class Riders : MonoBehaviour {

    public GameObject[] RidersObj;
    public static Riders Instance;
    public GameObject Controls;
    void Awake()
    {
        Instance = this;
    }
	// Use this for initialization
	void Start () {
        Controls.gameObject.SetActive(false);
	}
}
