/*
 * Drives the animations of every rider in Riders.Instance.RidersObj through a singleton that Awake
 * sets. RandomAnimation gives each rider a random clip, PlayAnimation forces one named clip and
 * then resumes random picks, and IdleAnimation sets every rider back to Idle. Each rider needs an
 * Animation component holding the named clips.
 */
using UnityEngine;

public class AnimationHandling : MonoBehaviour 
{
	public static AnimationHandling Instance;
	void Awake()
	{
		Instance = this;
	}

	public void RandomAnimation()
	{
		for (int i = 0; i < Riders.Instance.RidersObj.Length; i++) 
		{
			// Range(0, 7) on ints gives 0 to 6. Both 0 and 1 end on Idle, so Idle has a 2 in 7
			// chance and each other clip has 1 in 7.
			int randomNum = Random.Range(0, 7);
			if(randomNum==1)
			{
				Riders.Instance.RidersObj[i].GetComponent<Animation>().CrossFade("Idle");
			}
			else if(randomNum==2)
			{
				Riders.Instance.RidersObj[i].GetComponent<Animation>().CrossFade("GoForword");
			}
			else if(randomNum==3)
			{
				Riders.Instance.RidersObj[i].GetComponent<Animation>().CrossFade("HandsForword");
			}
			else if(randomNum==4)
			{
				Riders.Instance.RidersObj[i].GetComponent<Animation>().CrossFade("HandsUp(PumpingUp)");
			}
			else if(randomNum==5)
			{
				Riders.Instance.RidersObj[i].GetComponent<Animation>().CrossFade("HandsUp(Terrifying)");
			}
			else if(randomNum==6)
			{
				Riders.Instance.RidersObj[i].GetComponent<Animation>().CrossFade("RockAndRoll");		
			}
			else
			{
				Riders.Instance.RidersObj[i].GetComponent<Animation>().CrossFade("Idle");		
			}
		}
	}

	public void PlayAnimation(string name)
	{
		for (int i = 0; i < Riders.Instance.RidersObj.Length; i++) 
		{
			// Cancelling first means each call restarts the schedule, so random picks resume 3
			// seconds after the last PlayAnimation and then repeat every 3 seconds.
			CancelInvoke("RandomAnimation");
			Riders.Instance.RidersObj[i].GetComponent<Animation>().CrossFade(name);
			InvokeRepeating("RandomAnimation",3.0f,3.0f);
		}
	}
	public void IdleAnimation()
	{
		for (int i = 0; i < Riders.Instance.RidersObj.Length; i++) 
		{
			Riders.Instance.RidersObj[i].GetComponent<Animation>().CrossFade("Idle");
		}
	}
}
