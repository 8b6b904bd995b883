/*
 * Steers the player by dragging: the direction of the drag since the last reference point sets the
 * rigidbody's velocity, and lifting the finger stops it. The run event changes the speed and the
 * cinema event stops the player, both through EventManager.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class PlayerController : MonoBehaviour,
    IPointerDownHandler, IPointerUpHandler, IDragHandler
{
    public static PlayerController instance;

    private Rigidbody2D _playerRigidbody;

    private Vector2 _startTouchPos;

    private float speedPlayer;

    private Vector2 PlayerMove;

    private float speedFactor;

    const float sensivity = 7;

	void Awake () {
        if (!instance)
            instance = this;
        else
            Destroy(this);
	}

    void Start()
    {
        // Depends on PlayerStats.instance, which PlayerStats sets in its Awake.
        _playerRigidbody = PlayerStats.instance.GetComponent<Rigidbody2D>();
        speedFactor = 1;
        speedPlayer = 2.5f;
    }

    public void OnDrag(PointerEventData eventData)
    {
        SetMovePlayer(eventData.position);
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        _startTouchPos = eventData.position;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        _playerRigidbody.velocity = Vector2.zero;
    }

    private void OnEnable()
    {
        EventManager.ChangeIsRunEvent += OnChangeRun;
        EventManager.CinemaEffectOnEvent += StopPlayer;
    }

    private void OnDisable()
    {
        EventManager.ChangeIsRunEvent -= OnChangeRun;
        EventManager.CinemaEffectOnEvent -= StopPlayer;
    }

    private void StopPlayer(params object[] args)
    {
        _playerRigidbody.velocity = Vector2.zero;
    }

    public void OnChangeRun(object arg)
    {
        if ((bool)arg)
        {
            speedFactor = 1.39f;
        }
        else
        {
            speedFactor = 1;
        }
    }

    void SetMovePlayer(Vector2 touchPosition)
    {
        Vector2 deltaTouch = touchPosition - _startTouchPos;

        // A drag longer than 7 pixels sets a new direction and moves the reference point. For
        // example, a delta of (6, 8) has length 10 and gives a velocity of (1.5, 2), or (2.085,
        // 2.78) while running.
        if (deltaTouch.magnitude > sensivity)
        {
            PlayerMove = deltaTouch.normalized * speedPlayer;
            _playerRigidbody.velocity = PlayerMove * speedFactor;
            _startTouchPos = touchPosition;
        }
        else
        {
            // A shorter move keeps the current direction at full speed; a body that has stopped
            // stays stopped.
            _playerRigidbody.velocity = _playerRigidbody.velocity.normalized * speedPlayer*speedFactor;
        }
    }
}
