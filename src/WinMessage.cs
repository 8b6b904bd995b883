/*
 * The level result screen. At Start it sends a rating, works out the stars, saves the level's best
 * results and marks the next level's record, then animates the totals and the stars. Results count
 * up one stage per physics step, and the buttons become clickable only after every stage has
 * finished.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class WinMessage : MonoBehaviour
{

    private const int bonusRating = 2500;

    private InfoScoreInLevel _scores;

    public Button[] buttons;

    public Text[] texts;
    public Animator[] stars;
    public float normalScore;

    private int starCount;

    int ind;

    float _score;
    float _tScore;
    float _time;
    float _tTime;
    int _goodGems;
    int _bestGems;
    bool _isDone;
    int _currentLevel;

    void Start()
    {
        _scores = ScoreInLevel.instance.GetInfoScore();
        _currentLevel = TempVars.instance.LastLevel;
        ind = 0;
        _score = 0;
        _time = 0;
        _goodGems = 0;
        _bestGems = 0;
        // These step sizes make the score count up in about 70 steps and the time in about 50.
        _tScore = (float)_scores.score[0] / 70;
        _tTime = (float)_scores.time / 50;
        _isDone = false;

        RatingScore.instance.Score = GetRating();

        StarCountCalculate();
        SaveProgress();

        StartCoroutine("SetStars");
    }

    int GetRating()
    {
        // Faster times and later levels rate higher; for example, time 100 on level 3 gives 2500 /
        // 100 * 2 = 50.
        return (int)(bonusRating/_scores.time*((_currentLevel+1)/2.0f));
    }

    void StarCountCalculate()
    {
        float score = (float)_scores.score[0] / 1000;
        // Stars come from a band of plus or minus 20 percent around normalScore; dividing both
        // values by 1000 does not change the result. With normalScore 1000, a score above 1200
        // gives 2, below 800 gives 0, and anything else gives 1.
        float etalonScore = normalScore / 1000;
        if (score > etalonScore + (etalonScore * 0.2f))
        {
            starCount = 2;
        }
        else
        {
            if (score < etalonScore - (etalonScore * 0.2f))
            {
                starCount = 0;
            }
            else
            {
                starCount = 1;
            }
        }
    }

    void FixedUpdate()
    {
        CountUpResults();
    }

    /// <summary>
    /// The stages run in order: score, time, good gems, best gems, then the buttons. Only one stage
    /// advances per call.
    /// </summary>
    void CountUpResults()
    {
        if (_score < _scores.score[0])
        {
            _score += _tScore;
            texts[0].text = "+" + _score.ToString("F0");
        }
        else
        {
            // Once a stage overshoots, it snaps to the exact value, and the next stage begins on
            // the following step.
            if (_score != _scores.score[0])
            {
                texts[0].text = "+" + _scores.score[0].ToString();
                _score = _scores.score[0];
            }
            else
            {
                if (_time < _scores.time)
                {
                    _time += _tTime;
                    texts[1].text = _scores.TimeToString((int)_time);
                }
                else
                {
                    if (_time != _scores.time)
                    {
                        texts[1].text = _scores.TimeToString();
                        _time = _scores.time;
                    }
                    else
                    {
                        // Gem counts rise by one per step.
                        if (_goodGems != _scores.goodGems)
                        {
                            _goodGems += 1;
                            texts[2].text = "+" + _goodGems.ToString();
                        }
                        else
                        {
                            if (_bestGems != _scores.bestGems)
                            {
                                _bestGems += 1;
                                texts[3].text = "+" + _bestGems.ToString();
                            }
                            else
                            {
                                // The buttons are enabled only once, and later calls do nothing.
                                if (!_isDone)
                                {
                                    foreach (Button b in buttons)
                                    {
                                        b.interactable = true;
                                    }

                                    _isDone = true;
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    void SaveProgress()
    {
        _scores.SetScoreInMemory();
        LevelPrefsManager lpm = new LevelPrefsManager(TempVars.instance.LastLevel);

        string[] str = lpm.LoadLevelInfo();
        // Keeps the better of the stored and new stars. New stars are stored as starCount + 1, so
        // the values run from 1 to 3.
        string newStar = (int.Parse(str[3]) > starCount + 1) ? str[3] : (starCount + 1).ToString();
        string newTime;
        // A stored time of 0 counts as no time; otherwise the lower of the two times is kept.
        if (int.Parse(str[4]) < _scores.time && int.Parse(str[4]) != 0)
        {
            newTime = str[4];
        }
        else
        {
            newTime = _scores.time.ToString();
        }
        str[3] = newStar;
        str[4] = newTime;
        lpm.SaveLevelInfo(str);

        str = lpm.LoadLevelInfo(TempVars.instance.NextLevel);
        // Field 5 of the next level's record is set to 1.
        str[5] = 1.ToString();
        lpm.SaveLevelInfo(str, TempVars.instance.NextLevel);
    }

    IEnumerator SetStars()
    {
        yield return new WaitForSeconds(0.55f);
        // Animates stars 0 through starCount, one every 0.55 seconds; for example, starCount 1
        // shows two stars, and the chain stops when ind reaches 2.
        if (ind > starCount)
        {
            yield break;
        }
        stars[ind].SetTrigger("Start");
        ind += 1;
        StartCoroutine("SetStars");
    }
}
