/*
 * Hides the driving HUD at start and restores it when the player presses on this object's
 * GUITexture. In Start, the canvas named "RCCCanvas" keeps its object active but the Image on each
 * direct child is disabled; every other canvas is deactivated. Each frame, active trucks are held
 * kinematic until a press lands. On that press, time resumes, the HUD returns, this object's
 * parent is deactivated, and the active trucks are released to physics.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class EnableAndDisableCanvas : MonoBehaviour {
    public GameObject[] CanvasObj;
    public GameObject[] Trucks;

    private void Awake()
    {
       

    }

	void Start () {
       
        // Invoke finds the method by its string name, so a rename of TurnOffSound has to be
        // matched here.
        Invoke("TurnOffSound", 1f);
        for (int i = 0; i < CanvasObj.Length; i++)
        {
            if (CanvasObj[i].gameObject.name == "RCCCanvas")
            {
                // Only direct children are visited; Images on deeper descendants keep their
                // current state.
                foreach (Transform Child in CanvasObj[i].transform)
                {
                    if (Child.transform.GetComponent<UnityEngine.UI.Image>() != null)
                        Child.transform.GetComponent<UnityEngine.UI.Image>().enabled = false;
                }
            }
            else
            {
                CanvasObj[i].gameObject.SetActive(false);
            }
        }

       
	}
	
	// Update is called once per frame
	void Update () {
        // GetMouseButton is true on every frame the button is held, and HitTest takes screen
        // coordinates, which is what Input.mousePosition supplies.
        if (Input.GetMouseButton(0) && GetComponent<GUITexture>().HitTest(Input.mousePosition))
        {
            Time.timeScale = 1;
            EnableGameObj();
            // Deactivating the parent also deactivates this child, so Update stops running and the
            // trucks stay non-kinematic from here on.
            transform.parent.gameObject.SetActive(false);
            for (int i = 0; i < Trucks.Length; i++)
            {
                if (Trucks[i].gameObject.activeInHierarchy)
                    Trucks[i].GetComponent<Rigidbody>().isKinematic = false;
            }
        }
        else {
            // Kinematic bodies ignore forces, so the trucks stay in place while the prompt is
            // showing.
            for (int i = 0; i < Trucks.Length; i++)
            {
                if (Trucks[i].gameObject.activeInHierarchy)
                    Trucks[i].GetComponent<Rigidbody>().isKinematic = true;
            }
        }
	}

    void TurnOffSound()
    {
        
    }

    void EnableGameObj() {
        print("ENABLE");
        for (int i = 0; i < CanvasObj.Length; i++)
        {
            if (CanvasObj[i].gameObject.name == "RCCCanvas")
            {
                foreach (Transform Child in CanvasObj[i].transform)
                {
                    // The Handbrake, KMH, RPM and Camera children are left as Start set them, so
                    // their Images stay disabled.
                    if (Child.transform.GetComponent<UnityEngine.UI.Image>() != null && Child.transform.gameObject.name != "Handbrake" && Child.transform.gameObject.name != "KMH" && Child.transform.gameObject.name != "RPM" && Child.transform.gameObject.name != "Camera")
                        Child.transform.GetComponent<UnityEngine.UI.Image>().enabled = true;
                }
            }
            else
            {
                CanvasObj[i].SetActive(true);
            }
        } 
    }
}
