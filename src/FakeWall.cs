/*
 * A wall that a button destroys; ButtonOff stays the inherited no-op, so the wall cannot come
 * back.
 */
using UnityEngine;

public class FakeWall : BaseBlockButtonAction {

    public override void ButtonOn()
    {
        Destroy(gameObject);    
    }
}
