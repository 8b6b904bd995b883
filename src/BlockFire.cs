/*
 * A fire trap that a button turns off: ButtonOn mutes its sound, stops the particles and hides the
 * blocking object, and ButtonOff restores all three.
 */
using UnityEngine;

public class BlockFire : BaseBlockButtonAction
{
    public ParticleSystem effect;
    public GameObject block;

    AudioSource _audio;

    void Start()
    {
        _audio = GetComponent<AudioSource>();
    }

    public override void ButtonOn()
    {
        _audio.mute = true;
        effect.Stop();   
        block.SetActive(false);
    }

    public override void ButtonOff()
    {
        _audio.mute = false;
        effect.Play();
        block.SetActive(true);
    }
}
