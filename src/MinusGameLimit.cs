/*
 * Uses up one daily mini-game play by lowering the saved MGL count, starting from 2 when nothing
 * is saved.
 */
using UnityEngine;

public class MinusGameLimit : MonoBehaviour
{

    private const int maxLimit = 2;

    public void MinusLimit()
    {
        int miniGameLimit = ExDataManager.LoadInt("MGL", maxLimit);
        miniGameLimit -= 1;
        ExDataManager.SaveInt("MGL", miniGameLimit);
    }
}
