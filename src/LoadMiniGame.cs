/*
 * Limits the mini-game to a daily number of plays saved under MGL, and resets the count to
 * maxLimit on the first launch of a new day.
 */
using UnityEngine;

public class LoadMiniGame : MonoBehaviour {

    private const int maxLimit = 2;
    private const int numberLevel = -1;

    public GameObject noLimitDialog;
    
	void Start () {

        nowDate = System.DateTime.Now;
        lastDate = System.DateTime.Parse(ExDataManager.LoadString("LastDate", nowDate.Date.ToString()));

        // A saved date later than today gives no plays at all.
        if(lastDate.Date > nowDate.Date)
        {
            miniGameLimit = 0;
        }
        else
        {
            if (lastDate.Date == nowDate.Date)
            {
                // On the same day the stored count is kept; MinusGameLimit lowers it under the
                // same key.
                miniGameLimit = ExDataManager.LoadInt("MGL", maxLimit);
                ExDataManager.SaveString("LastDate", nowDate.Date.ToString());
            }
            else
            {
                miniGameLimit = maxLimit;
                ExDataManager.SaveInt("MGL", maxLimit);
                ExDataManager.SaveString("LastDate", nowDate.Date.ToString());
            }
        }
	}

    public void StartGame()
    {
        if (miniGameLimit > 0)
        {
            Load();
        }
        else
        {
            noLimitDialog.SetActive(true);
        }
    }
	
	private void Load () {
        // LastLevel is set to -1 before loading scene 2, the same scene ButtonLevelIn loads for
        // normal levels.
        TempVars.instance.LastLevel = numberLevel;
        Application.LoadLevel(2);
	}

    private System.DateTime nowDate;
    private System.DateTime lastDate;
    private int miniGameLimit;
}
