/*
 * Moves a character's transform in a straight line from origin to destination at a fixed speed,
 * one frame at a time. A move can wait to start until the animator reaches a chosen state and
 * until every move registered through WaitForMove is Ready, which lets several moves start
 * together. It fires the animator's move trigger on start and its stop trigger shortly before
 * arrival. It faces the travel direction while moving and snaps to the destination rotation at the
 * end.
 */
using System.Collections.Generic;

using UnityEngine;

using System.Linq;

public class CharacterMove
{
    public enum AnimMoveTrigger
    {
        IMMEDIATE,
        ANIM_ROOT,
        ANIM_ACTION_IDLE,
        ANIM_SPECIAL_IDLE,
    }

    private CharacterComponent _character;
    private Vector3 _origin;
    private Vector3 _destination;
    private float _time;
    private float _distance;
    private float _speed;
    private Quaternion _originRotation;
    private Quaternion _destinationRotation;
    private Quaternion _moveRotation;
    private bool _endRotationTriggered;
    private bool _started;
    private bool _completed;
    private bool _ready;
    private float _lerpRatioStopMotion;
    private float _lerpRatioRotation;
    private AnimMoveTrigger _moveTrigger;
    private List<CharacterMove> _waitMoveReady = new List<CharacterMove>();

    private int _triggerMove = Animator.StringToHash("TriggerMove");
    private int _triggerStopMove = Animator.StringToHash("TriggerStopMove");

    /// <summary>
    /// The end rotation is the character's current rotation, so the character resumes its original
    /// facing after the move.
    /// </summary>
    public CharacterMove(CharacterComponent character, AnimMoveTrigger trigger, Vector3 origin, Vector3 destination, float speed)
    {
        _character = character;
        _origin = origin;
        _destination = destination;
        _speed = speed;
        _moveTrigger = trigger;
        _time = 0.0f;

        _distance = Vector3.Distance(_origin, _destination);

        _originRotation = _character.gameObject.transform.rotation;
        _moveRotation = Quaternion.LookRotation(_destination - _origin);
        _destinationRotation = _originRotation;
    }

    public CharacterMove(CharacterComponent character, AnimMoveTrigger trigger, Vector3 origin, Vector3 destination, float speed, Quaternion destinationRotation, Quaternion moveRotation)
    {
        _character = character;
        _origin = origin;
        _destination = destination;
        _speed = speed;
        _moveTrigger = trigger;
        _time = 0.0f;


        _distance = Vector3.Distance(_origin, _destination);

        _originRotation = _character.gameObject.transform.rotation;
        _moveRotation = moveRotation;
        _destinationRotation = destinationRotation;
    }

    public bool Completed
    {
        get { return _completed; }
    }

    public bool Ready
    {
        get { return _ready; }
    }

    /// <summary>
    /// With immediate false the move is neither started nor ready. Update starts it later, once its
    /// trigger condition and waits are met.
    /// </summary>
    public void Start(bool immediate = true)
    {
        _started = immediate;
        _ready = immediate;
        if (immediate)
        {
            _character.CharacterAnimator.SetTrigger(_triggerMove);
        }
    }

    public void WaitForMove(CharacterMove moveToWait)
    {
        _waitMoveReady.Add(moveToWait);
    }

    /// <summary>
    /// An empty wait list counts as over.
    /// </summary>
    private bool IsWaitOver()
    {
        return _waitMoveReady.All(move => move.Ready);
    }

    /// <summary>
    /// Movement pauses while time scale is zero. Example: distance 4 at speed 2 reaches ratio 0.5
    /// after one second of accumulated time. A zero distance reaches ratio 1 and completes on the
    /// first running frame.
    /// </summary>
    public void Update()
    {
        if (Time.timeScale == 0)
            return;

        if (!_completed && _started)
        {
            _time += Time.deltaTime * Time.timeScale;

            float distance = _time * _speed;
            float lerpRatio = Mathf.Min(distance / _distance, 1);
            _character.gameObject.transform.position = Vector3.Lerp(_origin, _destination, lerpRatio);

            // Computed once on the first running frame. Time divided by ratio estimates the full
            // duration, which is distance over speed. For 4 units at speed 2 the duration is 2 s,
            // so the stop trigger fires at ratio 0.975, about 0.05 s before arrival, and the
            // rotation ratio becomes 0.025.
            if (_lerpRatioStopMotion == 0)
            {
                float moveDuration = _time / lerpRatio;
                _lerpRatioStopMotion = (moveDuration - 0.05f) / moveDuration;
            }

            if (_lerpRatioRotation == 0)
            {
                float moveDuration = _time / lerpRatio;
                _lerpRatioRotation = 0.05f / moveDuration;
            }

            if (!_endRotationTriggered && lerpRatio >= _lerpRatioStopMotion)
            {
                _endRotationTriggered = true;
                _character.CharacterAnimator.SetTrigger(_triggerStopMove);
            }

            if (lerpRatio >= 1f)
            {
                _completed = true;
                _character.gameObject.transform.rotation = _destinationRotation;
            }
            else
            {
                _character.gameObject.transform.rotation = _moveRotation;
            }
        }
        else if (!_started)
        {
            // Ready stays true once reached, even if the animator later leaves the state.
            if ((_moveTrigger == AnimMoveTrigger.ANIM_ROOT && _character.CharacterAnimator.IsInRootAnim())
                || (_moveTrigger == AnimMoveTrigger.ANIM_ACTION_IDLE && _character.CharacterAnimator.IsInActionIdleAnim())
                || (_moveTrigger == AnimMoveTrigger.ANIM_SPECIAL_IDLE && _character.CharacterAnimator.IsInSpecialIdleAnim())
                || _moveTrigger == AnimMoveTrigger.IMMEDIATE)
            {
                _ready = true;
            }

            if (_ready && IsWaitOver())
            {
                Start();
            }
        }
    }
}
