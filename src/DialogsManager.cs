using UnityEngine;

public class DialogsManager : MonoBehaviour {

    private const int _numEndGameAudio = 5;

    public GameObject endDialog;

    private void OnEnable()
    {
        MiniGameEvents.OnEndGameEvent += ShowEndDialog;
    }

    private void OnDisable()
    {
        MiniGameEvents.OnEndGameEvent -= ShowEndDialog;
    }

    private void ShowEndDialog()
    {
        AudioData.instance.PlayAudioClip(_numEndGameAudio);
        endDialog.SetActive(true);
    }
}
