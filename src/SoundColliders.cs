/*
 * When a collider whose GameObject is named exactly "1" enters this trigger, plays the first
 * scream clip and the terrified hands-up animation.
 */
using UnityEngine;

public class SoundColliders : MonoBehaviour {
public bool ScreamSound;
    void OnTriggerEnter(Collider col)
    {

        if (col.gameObject.name=="1")
        {
			
			SoundEffectsHelper.Instance.Scream1Effect();
			AnimationHandling.Instance.PlayAnimation("HandsUp(Terrifying)");
        }
    }
}
