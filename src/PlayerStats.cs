/*
 * The player singleton, holding the shield level, the current checkpoint and the secret-room
 * state. A Damage collision uses up a shield level, throws the player out of a secret room, or
 * costs a life and respawns the player through the checkpoint. Turning the player on and off also
 * switches PlayerController and ShadowInLevel.
 */
using UnityEngine;

public class PlayerStats : MonoBehaviour {

    public static PlayerStats instance;

    public Camera cam { get; set; }

    public bool InSecretRoom { get; set; }

    public Transform ExitSecretRoom { get; set; }

    public Transform ThisTransform { get; set; }

    public GameObject shadow;
    public GameObject[] effects;
    public GameObject[] fireflyShield;

    int _lvlShield;

    LevelSave _savePoint;

    int _saveDie;

    void Awake () {
        if (!instance)
            instance = this;
        else
            Destroy(gameObject);

        ThisTransform = transform;
        // The player starts inactive. Start runs only once something enables it, and each toggle
        // drives OnEnable and OnDisable.
        gameObject.SetActive(false);
    }

    void Start()
    {
        cam = Camera.main;
        _saveDie = 0;
    }

    private void OnDisable()
    {
        // Any exception here, such as a missing singleton, is swallowed.
        try
        {
            PlayerController.instance.enabled = false;
            ShadowInLevel.instance.SetActive(true);
        }
        catch
        {
        }
    }

    private void OnEnable()
    {
        try
        {
            PlayerController.instance.enabled = true;
            ShadowInLevel.instance.SetActive(false);
        }
        catch
        {
        }
    }

    private void OnCollisionEnter2D(Collision2D collis)
    {
        if (collis.collider.tag == "Damage")
        {
            if (isShield())
            {
                AudioData.instance.PlayAudioClip(5);
                ShieldAction(collis.gameObject);
            }
            else
            {
                // In a secret room, an unshielded hit only sends the player to the room's exit; no
                // life is lost.
                if (InSecretRoom)
                {
                    TeleportOutSecretRoom();
                    return;
                }

                AudioData.instance.PlayAudioClip(5);
                PlayerDie();
            }
        }
    }

    public void SetLvlShield(int value)
    {
        _lvlShield += value;
        // The level is capped at 3 and shown as that many active shield objects; for example,
        // level 2 plus 2 gives 3, and all three are shown.
        _lvlShield = _lvlShield > 3 ? 3 : _lvlShield;

        for (int i = 0; i < 3; i++)
        {
            if(i < _lvlShield)
            {
                fireflyShield[i].SetActive(true);
            }
            else
            {
                fireflyShield[i].SetActive(false);
            }
        }
    }

    void ShieldAction(GameObject target)
    {
        SetLvlShield(-1);
        Instantiate(effects[1], ThisTransform.position, Quaternion.identity);
        target.SetActive(false);
    }

    bool isShield()
    {
        return _lvlShield != 0;
    }

    void TeleportOutSecretRoom()
    {
        Teleport(ExitSecretRoom);
        ExitSecretRoom = null;
        UIEffects.instance.StartAnim("Enter");
        InSecretRoom = false;
    }

    public void Teleport(Transform target)
    {
        ThisTransform.position = target.position;
        Vector3 camTarget = target.position;
        // The camera jumps to the target's x and y but keeps z at -10.
        camTarget.z = -10;
        cam.transform.position = camTarget;
    }

    public void SetSavePlayer(LevelSave savePoint)
    {
        _savePoint = savePoint;
        // Deaths are counted from the latest checkpoint.
        _saveDie = 0; 
    }

    private void PlayerDie()
    {
        PlayerLifeCount.instance.SetLifeCount(-1);
        if (PlayerLifeCount.instance.lifeCount < 1)
        {
            // The respawn below still runs after the out-of-lives call.
            EndLevel.instance.PlayerDie();
        }
        _saveDie += 1;
        Instantiate(effects[0], ThisTransform.position, Quaternion.identity);
        // The coroutine runs on the checkpoint because Unity cannot start one on this object,
        // which is now inactive. SetSavePlayer must have been called before the first death.
        gameObject.SetActive(false);
        _savePoint.StartCoroutine(_savePoint.StartLoad(gameObject, this, _saveDie));
    }

}
