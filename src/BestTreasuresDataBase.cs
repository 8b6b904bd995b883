/*
 * Marks the menu's treasures and achievements whose ids appear in saved lists as opened. It then
 * shows the count of opened achievements in the current language, refreshed on each language
 * change while enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class BestTreasuresDataBase : MonoBehaviour
{
    public Text infoAchiv;
    public BestTreasure[] treasures;
    public AchivInfo[] achivs;

    int achivCount;

    string _openScoreText;

    void Start()
    {
        achivCount = 0;
        // Each Search overwrites achivCount, so the shown count comes from the Achiv list, which
        // is searched last.
        Search(treasures, "BestGems");
        Search(achivs, "Achiv");
        ChangeLang();
    }

    void OnEnable()
    {
        EventManager.ChangeLanguageEvent += ChangeLang;
        ChangeLang();
    }

    void OnDisable()
    {
        EventManager.ChangeLanguageEvent -= ChangeLang;
    }

    void ChangeLang()
    {
        // Any exception while building the text is swallowed, and infoAchiv keeps its old text.
        try
        {
            _openScoreText = LangDictionary.instance.GetText("AchievOpen");

            infoAchiv.text = string.Format("{0} {1}/{2}", _openScoreText, achivCount.ToString(), achivs.Length.ToString());
        }
        catch
        {
        }
    }


    void Search(InfoInMenu[] arg, string nameSave)
    {
        string[] saveArr = ExDataManager.LoadArrString(nameSave);

        // The count is one less than the number of saved entries.
        achivCount = saveArr.Length - 1;

        foreach (InfoInMenu info in arg)
        {
            for (int i = 0; i < saveArr.Length; i++)
            {
                if (info.id == saveArr[i])
                {
                    info.Open();
                    break;
                }
            }
        }
    }
}
