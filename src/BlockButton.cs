/*
 * A pressure plate that switches its target action when the player steps on it; invers swaps which
 * of ButtonOn and ButtonOff each state sends. With isPress the plate stays pressed; otherwise it
 * releases timeSleep seconds after the player leaves, unless the player steps back on first.
 */
using UnityEngine;
using System.Collections;

public class BlockButton : PlayerTrigger
{
    public bool isPress;

    public float timeSleep;

    public bool invers;

    bool _isPressed;

    Animator _anim;

    ISave _saver;

    void Start()
    {
        _saver = new ISave(SaveActivate);
        _anim = GetComponent<Animator>();
        _isPressed = false;
    }

    /// <summary>
    /// Resets the plate to released and sends the release action; Start hands this method to ISave.
    /// </summary>
    public void SaveActivate()
    {
        _isPressed = false;
        _anim.SetTrigger("Off");
        PressButton(false);
    }

    protected override void OnTriggerEnter2D(Collider2D other)
    {
        _saver.Activate();
        // Stepping on again while pressed cancels a pending release and skips the sound and
        // animation.
        if (_isPressed)
        {
            StopCoroutine("StartSleep");
            return;
        }
        else
        {
            _isPressed = true;
            PressButton(true);
        }

        AudioData.instance.PlayAudioClip(2);

        string animTrigger = isPress ? "Press" : "On";
        _anim.SetTrigger(animTrigger);
    }

    protected override void OnTriggerExit2D(Collider2D other)
    {
        // Plates that latch, or that are not pressed, never schedule a release.
        if (_isPressed == false || isPress)
            return;

        StartCoroutine("StartSleep");
    }


    IEnumerator StartSleep()
    {
        yield return new WaitForSeconds(timeSleep);
        _isPressed = false;
        _anim.SetTrigger("Off");
        PressButton(false);
    }

    void PressButton(bool isOn)
    {
        if (isOn)
        {
            if (invers)
            {
                target.ButtonOff();
            }
            else
            {
                target.ButtonOn();
            }
        }
        else
        {
            if (invers)
            {
                target.ButtonOn();
            }
            else
            {
                target.ButtonOff();
            }
        }
    }
}
