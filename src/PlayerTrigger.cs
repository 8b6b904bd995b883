/*
 * Base for 2D trigger zones that drive a BaseBlockButtonAction target.
 */
using UnityEngine;

public abstract class PlayerTrigger : MonoBehaviour{

    public BaseBlockButtonAction target;

    protected abstract void OnTriggerEnter2D(Collider2D other);

    protected abstract void OnTriggerExit2D(Collider2D other);
}
