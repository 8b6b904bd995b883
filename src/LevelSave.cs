using UnityEngine;
using System.Collections;

/// <summary>
/// Checkpoint: keeps the level's score when the player reaches it and brings the player back to it
/// after a death. The one marked isStart switches the player on when the level begins.
/// </summary>
public class LevelSave : MonoBehaviour {

	public bool isStart;

	InfoScoreInLevel _score = new InfoScoreInLevel();

	void Start()
	{
		if (isStart)
		{
			PlayerStats stats = PlayerStats.instance;
			// The player is off since its Awake, so its own Start has not taken the camera yet.
			stats.cam = Camera.main;
			stats.SetSavePlayer(this);
			StartCoroutine(StartLoad(stats.gameObject, stats, 0));
		}
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		other.GetComponent<PlayerStats>().SetSavePlayer(this);
		ScoreInLevel.instance.SaveScore(_score);
		EventManager.OnSaveItemInMap(this);
	}

	public IEnumerator StartLoad(GameObject player, PlayerStats stats, int saveDie)
	{
		yield return new WaitForSeconds(1f);
		EventManager.SaveActivate(saveDie);
		ScoreInLevel.instance.LoadScore(_score);
		stats.Teleport(transform);
		player.SetActive(true);
	}
}
