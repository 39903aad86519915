/*
 * Keeps this object pointing straight down, following only the root's yaw.
 */
using UnityEngine;

public class RCCShadowRotConst : MonoBehaviour {

	Transform root;
	
	void Start () {
	
		root = transform.root;
	
	}
	
	void Update () {
	
		transform.rotation = Quaternion.Euler(90f,root.eulerAngles.y,0f);
	
	}
}
