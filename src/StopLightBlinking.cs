/*
 * Toggles this object's Light on and off once per second, starting one second after Start.
 */
using UnityEngine;

public class StopLightBlinking : MonoBehaviour {
	bool Blink;
	void Start()
	{
		InvokeRepeating  ("Blinking", 1f, 1f);
	}
	void Blinking()
	{
		if(Blink)
		{
			GetComponent<Light>().enabled = true;
			Blink = false;
		}
		else
		{
			GetComponent<Light>().enabled = false;
			Blink = true;
		}
	}
}
