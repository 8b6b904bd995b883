/*
 * Fires arrows in turn at a fixed interval until a button pauses it. Each tick plays a sound and
 * activates the next arrow object, wrapping back to the first after the last.
 */
using UnityEngine;
using System.Collections;

public class BlockArrow : BaseBlockButtonAction
{
    public float pingTime;
    public GameObject onDetect;
    public bool isOff;
    public GameObject[] arrow;

    private WaitForSeconds _ping;
    private AudioSource _audio;

    int id;

    void Start ()
    {
        _ping = new WaitForSeconds(pingTime);
        _audio = GetComponent<AudioSource>();
        id = 0;

        if (isOff)
            return;

        StartCoroutine("Fire");
    }

    public override void ButtonOn()
    {
        onDetect.SetActive(false);
        // Fire restarts itself by name, so stopping it by name ends the whole loop.
        StopCoroutine("Fire");
    }

    public override void ButtonOff()
    {
        onDetect.SetActive(true);
        // Stopping before starting keeps two Fire chains from running side by side.
        StopCoroutine("Fire");
        StartCoroutine("Fire");
    }

    IEnumerator Fire()
    {
        yield return _ping;

        if(id >= arrow.Length)
        {
            id = 0;
        }
        _audio.Play();

        arrow[id].SetActive(true);

        id += 1;

        StartCoroutine("Fire");
    }
}
