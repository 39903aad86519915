/*
 * Plays a random crowd clip, and after one ends it waits 1.3 seconds and plays another random
 * clip, stopping whenever SoundEffectsHelper.Instance.RunSound is raised.
 */
using UnityEngine;

public class CrowdSound : MonoBehaviour
{
    public AudioClip[] SoundClips;
    AudioSource audio;
    int i;
    public static GameObject Instance;
    private bool Once = true;
    void Start()
    {
        Instance = this.gameObject;
        // Random.Range with ints excludes the upper bound, so i falls in 0 to Length-1, and
        // SoundClips must hold at least one clip.
        i = Random.Range(0, SoundClips.Length);
        audio = GetComponent<AudioSource>();
        audio.clip = SoundClips[i];
    }
    void Update()
    {

        // While RunSound stays true one ActiveSound call is pending, so it is cleared 0.8 seconds
        // after the first frame.
        if (SoundEffectsHelper.Instance.RunSound)
        {
            audio.Stop();
            if (!IsInvoking("ActiveSound"))
                Invoke("ActiveSound", 0.8f);
        }


        if (!audio.isPlaying && !SoundEffectsHelper.Instance.RunSound)
        {
            // Once keeps only a single Sound call pending during the gap, and Sound sets it back
            // after it starts playing.
            if (Once)
            {
                Invoke("Sound", 1.3f);
            }
            Once = false;
        }
    }

    void ActiveSound()
    {
        SoundEffectsHelper.Instance.RunSound = false;
    }

    void Sound()
    {
        i = Random.Range(0, SoundClips.Length);
        audio.clip = SoundClips[i];
        audio.Play();
        Once = true;
    }
}
