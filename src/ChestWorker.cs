/*
 * Runs the chest mini-game. Once the game starts, it loops: it opens a random handful of child
 * chests, keeps them open for 1.2 to 2 seconds, then closes them, until the game ends. Chest
 * indices move from _numberOpen to _numberClose, so each close pass shuts exactly the chests the
 * last open pass touched.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ChestWorker : MonoBehaviour {

    private const int _numOpenAudio = 3;
    private const int _numCloseAudio = 4;

    private IChestMini[] _chests;
    private List<int> _numberOpen;
    private List<int> _numberClose;
    private bool _isWork;
    private readonly WaitForSeconds _ping;

    public ChestWorker()
    {
        _numberOpen = new List<int>();
        _numberClose = new List<int>();
        _ping = new WaitForSeconds(0.2f);
        _isWork = false;
    }

	void Start () {
        _chests = GetComponentsInChildren<IChestMini>();
	}

    private void OnEnable()
    {
        MiniGameEvents.OnStartGameEvent += StartChestWorker;
        MiniGameEvents.OnEndGameEvent += StopWork;
    }

    private void OnDisable()
    {
        MiniGameEvents.OnStartGameEvent -= StartChestWorker;
        MiniGameEvents.OnEndGameEvent -= StopWork;
    }

    private void StopWork()
    {
        StopCoroutine("Work");    
    }

    private void StartChestWorker()
    {
        // _isWork is never cleared, so the loop starts at most once for this component.
        if (!_isWork)
        {
            StartCoroutine("Work");
            _isWork = true;
        }
    }

    private IEnumerator Work()
    {
        yield return _ping;
        float ping = Random.Range(1.2f, 2.0f);

        GenerateOpenChests();
        OpenChests();
        yield return new WaitForSeconds(ping);
        CloseChests();

        // Work restarts itself by name, so StopWork can end the whole chain with a single
        // StopCoroutine call.
        StartCoroutine("Work");
    }

    private void GenerateOpenChests()
    {
        // Integer Random.Range excludes its upper bound, so this makes 3 to 5 picks. The same
        // index may come up more than once, and the chest's own guard ignores the repeated Open.
        int numOpenChest = Random.Range(3, 6);
        for(int i = 0; i < numOpenChest; i++)
        {
            _numberOpen.Add(Random.Range(0, _chests.Length));
        }
    }

    private void OpenChests()
    {
        AudioData.instance.PlayAudioClip(_numOpenAudio);

        foreach(int number in _numberOpen)
        {
            _chests[number].Open();
            // A repeated index is also added twice here; the chest ignores the second Close.
            _numberClose.Add(number);
        }

        _numberOpen.Clear();
    }
    private void CloseChests()
    {
        AudioData.instance.PlayAudioClip(_numCloseAudio);

        foreach (int number in _numberClose)
        {
            _chests[number].Close();
        }

        _numberClose.Clear();
    }
}
