/*
 * A spear trap that, unless it starts off, shows the spear and plays its animation and sound every
 * pingToSpear seconds. A button pauses it, and releasing the button resumes the cycle with a fresh
 * wait.
 */
using UnityEngine;
using System.Collections;

public class BlockSpear : BaseBlockButtonAction
{

    public GameObject spear;
    public GameObject onDetect;

    public float pingToSpear;

    public bool isOff;

    Animator _anim;

    AudioSource _audio;

    WaitForSeconds _ping;

    void Start()
    {
        _anim = GetComponent<Animator>();
        _audio = GetComponent<AudioSource>();

        _ping = new WaitForSeconds(pingToSpear);
        if (isOff)
            return;

        StartCoroutine("TimeSpear");
    }

    public override void ButtonOn()
    {
        onDetect.SetActive(false);
        // TimeSpear restarts itself by name, so this stop ends the loop.
        StopCoroutine("TimeSpear");       
    }

    public override void ButtonOff()
    {
        onDetect.SetActive(true); 
        // Stopping before starting keeps two timing chains from running at once.
        StopCoroutine("TimeSpear");
        StartCoroutine("TimeSpear");
    }

    IEnumerator TimeSpear()
    {
        yield return _ping;
        spear.SetActive(true);
        _anim.SetTrigger("On");
        _audio.Play();
        StartCoroutine("TimeSpear");      
    }
}
