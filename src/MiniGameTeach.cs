/*
 * Shows the mini-game tutorial only on the first run, when it hides the controls and saves the
 * flag. On later runs the controls are enabled and the tutorial object destroys itself;
 * SetActiveControlObj lets the tutorial turn the controls back on.
 */
using UnityEngine;

public class MiniGameTeach : MonoBehaviour {

    public GameObject[] controlObj;

    private string _isTeach;

    private void Awake()
    {
        _isTeach = ExDataManager.LoadString("MiniGameTeach", "no");
        if(_isTeach == "no")
        {
            SetActiveControlObj(false);
            ExDataManager.SaveString("MiniGameTeach", "yes");
        }
        else
        {
            SetActiveControlObj(true);
            Destroy(gameObject);
        }
    }

    public void SetActiveControlObj(bool active)
    {
        foreach(GameObject obj in controlObj)
        {
            obj.SetActive(active);
        }
    }
}
