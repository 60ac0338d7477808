/*
 * Runs one state at a time for a character, with all nine states built up front and keyed by
 * CharacterState. ChangeState either switches at once, calling OnExit on the old state and OnEnter
 * on the new, or hands the switch to a coroutine that spreads queued changes over frames in
 * request order. Once Defeated is reached, only a change to Idle gets through.
 */
using UnityEngine;
using System.Collections.Generic;
using Lorrorio.Core;

public class CharacterStateMachine
{
    private readonly CharacterComponent _characterComponent;

    private CharacterState _currentStateType;
    private	CharacterStateBase _currentState;
    private readonly Dictionary<CharacterState, CharacterStateBase> _states;

	private int _stateChangeDelay;

    public CharacterStateMachine(CharacterComponent characterComponent)
    {
        _characterComponent = characterComponent;
		// These nine keys are the only valid targets; ChangeState with any other value throws from
		// the dictionary lookup.
		_states = new Dictionary<CharacterState, CharacterStateBase>
		{
			{ CharacterState.Attacked, new CharacterStateAttacked(this) },
			{ CharacterState.Attacking, new CharacterStateAttacking(this) },
			{ CharacterState.Casting, new CharacterStateCasting(this) },
			{ CharacterState.Defeated, new CharacterStateDefeated(this) },
			{ CharacterState.Defending, new CharacterStateDefending(this) },
			{ CharacterState.Idle, new CharacterStateIdle(this) },
			{ CharacterState.Moving, new CharacterStateMoving(this) },
			{ CharacterState.SwitchingWeapon, new CharacterStateSwitchingWeapon(this) },
			{ CharacterState.ActionPreparation, new CharacterStateActionPreparation(this) },
		};
    }

    //_______________________________________________________________________
    // Properties
    //_______________________________________________________________________

    public CharacterComponent CharacterComponent
    {
        get
        {
            return _characterComponent;
        }
    }

    public CharacterState CurrentState
    {
        get
        {
            return _currentStateType;
        }
    }
    
    //_______________________________________________________________________
    // Public Methods
    //_______________________________________________________________________

    public void ChangeState(CharacterState state, bool delayed = true)
    {
        // This check runs again when a delayed change fires, so a request made before defeat is
        // dropped if Defeated was entered in the meantime.
        if (_currentStateType == CharacterState.Defeated && state != CharacterState.Idle)
        {
            return;
        }
        
		if (delayed)
		{
			++_stateChangeDelay;			
			// The counter tracks pending delayed changes, and each waits one frame per change
			// queued before it. Three calls made back to back wait 0, 1 and 2 frames if none has
			// completed in between.
			new Task(DelayChangeState(state, _stateChangeDelay - 1), true);
			return;
		}

        FinishState();
        
        _currentStateType = state;
        _currentState = _states[state];
        
        _currentState.OnEnter();
        
        // Every applied change, delayed or immediate, lowers the counter without going below zero,
        // which shortens the waits of later requests.
        if (_stateChangeDelay > 0)
        {
        	--_stateChangeDelay;
        }
    }
    
    private System.Collections.IEnumerator DelayChangeState(CharacterState state, int nbFrames)
    {
    	for (int i = 0; i < nbFrames; ++i)
    	{
    		yield return null;
    	}
    	ChangeState(state, false);
    }
    
    /// <summary>
    /// Before the first change there is no state object, so nothing is called. The current state is
    /// not cleared afterwards.
    /// </summary>
    public void FinishState()
    {
    	if (_currentState != null)
    	{
    		_currentState.OnExit();
    	}
    }
};
