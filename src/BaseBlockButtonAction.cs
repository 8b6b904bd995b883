/*
 * Base for the objects a button switches: subclasses must supply ButtonOn, while ButtonOff does
 * nothing unless overridden.
 */
using UnityEngine;

public abstract class BaseBlockButtonAction : MonoBehaviour {
    public abstract void ButtonOn();

    public virtual void ButtonOff()
    {
    }
}
