/*
 * A mini-game countdown from 60 seconds. It starts on the start event, updates the text each
 * second and raises EndGame once when it reaches zero.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Timer : MonoBehaviour {

    EncryptInt _currentValueTime;

    bool _isWork;

    Text _timeText;
    System.TimeSpan _time;

    readonly WaitForSeconds _ping;

    public Timer()
    {
        _currentValueTime = 60;
        _ping = new WaitForSeconds(1);
        _isWork = false;
        _time = System.TimeSpan.FromSeconds(_currentValueTime);
    }

    void Start()
    {
        _timeText = GetComponent<Text>();
        _timeText.text = _time.ToString();
    }

    private void OnEnable()
    {
        MiniGameEvents.OnStartGameEvent += StartTimer;
    }

    private void OnDisable()
    {
        MiniGameEvents.OnStartGameEvent -= StartTimer;
    }

    private void StartTimer()
    {
        // _isWork keeps repeated start events from launching a second countdown.
        if (!_isWork)
        {
            StartCoroutine("Countdown");
            _isWork = true;
        }
    }

    private IEnumerator Countdown()
    {
        yield return _ping;
        _currentValueTime -= 1;
        _time = System.TimeSpan.FromSeconds(_currentValueTime);
        // The TimeSpan text shows 60 seconds as 00:01:00.
        _timeText.text = _time.ToString();

        // The chain ends here; otherwise it restarts itself for the next second.
        if (_currentValueTime <= 0)
        {
            MiniGameEvents.EndGame();
            _time = System.TimeSpan.FromSeconds(0);
            yield break; 
        }

        StartCoroutine("Countdown");     
    }
}
