using UnityEngine;

public class ChangingMeshBackLight_Color : MonoBehaviour 
{
	public bool Red;
	public bool Yellow;

	// Use this for initialization
	void Start () 
	{
		//To change the color of the material of that mesh which have red and yellow.
		if (Red == true)
		{
			// Reading .material gives this renderer its own material instance, so other meshes
			// that share it keep their colour. Red wins if both flags are set. With neither set,
			// the colour is left as it is.
			GetComponent<MeshRenderer> ().material.color = Color.red;
		} else if (Yellow == true)
		{
			GetComponent<MeshRenderer> ().material.color = Color.yellow;

		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
