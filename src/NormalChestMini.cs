/*
 * A mini-game chest that ChestWorker opens and closes. Activating it while open awards 5 points,
 * shows an effect and closes it; activating it while closed only plays clip 2.
 */
using UnityEngine;

public class NormalChestMini : MonoBehaviour, IChestMini
{

    private const int _numClosedAudio = 2;

    private const int _scoreInChest = 5;

    private Animator _anim;
    private Color _colorEffect = new Color(1, 0.8f, 0.4f);
    private bool _isOpen;

    public NormalChestMini()
    {
        _isOpen = false;
    }

    void Start()
    {
        _anim = GetComponent<Animator>();
    }

    public void Open()
    {
        // Open and Close ignore repeated calls, so each animation trigger fires once per real
        // change of state.
        if (_isOpen)
        {
            return;
        }
        _isOpen = true;
        _anim.SetTrigger("Open");
    }

    public void Close()
    {
        if (!_isOpen)
        {
            return;
        }
        _isOpen = false;
        _anim.SetTrigger("Close");
    }

    public void Activate()
    {
        if (_isOpen)
        {
            MiniGameEvents.SetScore(_scoreInChest);
            EventManager.GetItemEffect(transform.position, _colorEffect);
            Close();
        }
        else
        {
            AudioData.instance.PlayAudioClip(_numClosedAudio);
        }
    }
}
