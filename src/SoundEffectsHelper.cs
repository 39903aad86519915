/*
 * Shared audio helper reached through the static Instance. Each public Effect method passes one
 * inspector-assigned clip to MakeSound, which plays it once at this object's position. When the
 * GameObject has an AudioListener, it is switched off and on again in both Awake and Start.
 */
using UnityEngine;

public class SoundEffectsHelper : MonoBehaviour
{

	/// <summary>
	/// Singleton
	/// </summary>
	public static SoundEffectsHelper Instance;
	public bool RunSound;

	public AudioClip Scream1;
    public AudioClip HipHipHorrayMultiple;
    public AudioClip hiYaaSingle;
    public AudioClip HorrayFemaleMultiple;
    public AudioClip HorrayMutiple;
    public AudioClip WooSingle;
    public AudioClip YaaaMultiple;
    public AudioClip YahooSingle;
    public AudioClip Scream2;
    public AudioClip ButtonClickSound;
	
	/// <summary>
	/// Static and never changed here, so every clip plays at full volume, 1.0.
	/// </summary>
	private static float Volume = 1.0f;
	
	void Awake()
	{
		if (GetComponent<AudioListener>())
		{
			GetComponent<AudioListener>().enabled = false;
			GetComponent<AudioListener>().enabled = true;
		}

		// Whichever instance wakes last overwrites Instance.
		Instance = this;

	}
	void Start ()
	{

		
		if (GetComponent<AudioListener>())
		{
			GetComponent<AudioListener>().enabled = false;
			GetComponent<AudioListener>().enabled = true;
		}
	}

	public void Scream1Effect()
	{

			MakeSound (Scream1);

	}
	public void HipHipHorrayMultipleEffect()
	{

        MakeSound(HipHipHorrayMultiple);

	}
	public void hiYaaSingleEffect()
	{

        MakeSound(hiYaaSingle);

	}
	public void HorrayFemaleMultipleEffect()
	{

        MakeSound(HorrayFemaleMultiple);

	}
	public void HorrayMutipleEffect()
	{

        MakeSound(HorrayMutiple);

	}
	public void WooSingleEffect()
	{

        MakeSound(WooSingle);

	}
	public void YaaaMultipleEffect()
	{

        MakeSound(YaaaMultiple);

	}
	public void YahooSingleEffect()
	{

        MakeSound(YahooSingle);

	}
	public void Scream2Effect()
	{

        MakeSound(Scream2);

	}
	public void ButtonClickSoundEffect()
	{

        MakeSound(ButtonClickSound);

	}
	
	/// <summary>
	/// PlayClipAtPoint creates a temporary audio source that is removed after the clip ends.
	/// RunSound is set here but never reset in this class.
	/// </summary>
	private void MakeSound(AudioClip originalClip)
	{
		RunSound = true;
		AudioSource.PlayClipAtPoint(originalClip, transform.position, Volume);
	}
}
