/*
 * Builds a child GameObject carrying a 3D AudioSource configured from the arguments, optionally
 * plays it and schedules its destruction, then returns the source.
 */
using UnityEngine;

public class RCCCreateAudioSource : MonoBehaviour {

	public static AudioSource NewAudioSource (GameObject go, string audioName, float minDistance, float maxDistance, float volume, AudioClip audioClip, bool loop, bool playNow, bool destroyAfterFinished) {

		GameObject audioObject = new GameObject(audioName);
		audioObject.transform.position = go.transform.position;
		audioObject.transform.rotation = go.transform.rotation;
		audioObject.transform.parent = go.transform;
		audioObject.AddComponent<AudioSource>();
		audioObject.GetComponent<AudioSource> ().priority = 128;
		audioObject.GetComponent<AudioSource> ().minDistance = minDistance;
		audioObject.GetComponent<AudioSource> ().maxDistance = maxDistance;
		audioObject.GetComponent<AudioSource> ().volume = volume;
		audioObject.GetComponent<AudioSource> ().clip = audioClip;
		audioObject.GetComponent<AudioSource> ().loop = loop;
        // A spatial blend of 1 makes the source fully 3D, so the min and max distances govern its
        // falloff.
        audioObject.GetComponent<AudioSource> ().spatialBlend = 1f;
		if(playNow)
			audioObject.GetComponent<AudioSource> ().Play ();

		// The object lives for the clip's length in seconds; with no clip it is destroyed at the
		// end of the frame.
		if(destroyAfterFinished){
			if(audioClip)
				Destroy (audioObject, audioClip.length);
			else
				Destroy (audioObject);
		}

		// Sources are grouped under an existing child named All Audio Sources when present;
		// otherwise they stay directly under go.
		if(go.transform.Find("All Audio Sources"))
			audioObject.transform.SetParent(go.transform.Find("All Audio Sources"));
		else
			audioObject.transform.SetParent(go.transform);

		return audioObject.GetComponent<AudioSource> ();

	}

}
