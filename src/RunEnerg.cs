/*
 * A run energy bar: running drains the slider on each physics step and stops the run when the bar
 * reaches zero, while resting refills it.
 */
using UnityEngine;
using UnityEngine.UI;

public class RunEnerg : MonoBehaviour {
    bool isRun;

    Slider _energBar;

    public bool IsRun
    {
        get
        {
            return isRun;
        }
        set
        {
            if(isRun != value)
            {
                // The run event fires only when the value actually changes.
                EventManager.ChangeIsRun(value);
            }
            isRun = value; 
        }
    }

    void Start () 
    {
        isRun = false;
        _energBar = GetComponent<Slider>();	
	}
	
	void FixedUpdate () 
    {
	    if(isRun)
        {
            // On a 0 to 1 slider, a full bar lasts 40 steps and refills in about 167.
            _energBar.value -= 0.025f;

            if (_energBar.value <= 0)
            {
                IsRun = false;
            }
        }
        else
        {
            _energBar.value += 0.006f;
        }
	}
}
