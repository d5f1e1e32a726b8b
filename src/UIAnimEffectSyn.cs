/*
 * Checks on each frame and replays the animation and its particles once the animation has stopped.
 */
using UnityEngine;

public class UIAnimEffectSyn : MonoBehaviour {
    public Animation anim;
    public ParticleSystem particle;
	void Update () {
        if (!anim.isPlaying)
        {
            anim.Play();
            particle.Play(true);
        }
	}
}
