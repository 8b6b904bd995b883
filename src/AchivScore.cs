/*
 * Keeps a saved achievement score as a scene singleton. It loads the value when enabled and writes
 * it back when disabled and after each assignment to Score.
 */
using UnityEngine;

public class AchivScore : MonoBehaviour {

    public static AchivScore instance;

    EncryptInt _score = 0;

    public EncryptInt Score
    {
        get
        {
            return _score;
        }
        set
        {
            // Assigning adds the value to the stored total rather than replacing it. The same
            // value is also forwarded to RatingScore.
            _score += value;
            RatingScore.instance.Score = value;
            Save();
        }
    }

    void Awake()
    {
        if (!instance)
            instance = this;
        else
            Destroy(this);
    }

    private void OnEnable()
    {
        Load();
    }

    private void OnDisable()
    {
        Save();
    }

    void Save()
    {
        ExDataManager.SaveInt("AchivScore", _score);
    }

    void Load()
    {
        _score = ExDataManager.LoadInt("AchivScore", 0);
    }
}
