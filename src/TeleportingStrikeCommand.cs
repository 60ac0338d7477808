/*
 * Special action that attaches a remote to weapon bone 2 on the prop-spawn event. After the base
 * start it hooks two triggers: BeamUpTarget hides the first target's character and remembers it,
 * and BeamDownTarget shows that same character again.
 */
using Lorrorio.Core;
using PathologicalGames;
using UnityEngine;

public class TeleportingStrikeCommand : BaseSpecialActionCommand
{
	protected CharacterComponent	_targetCharacter;
	public TeleportingStrikeCommand(ConnectionInfo info, bool focusCommand):
		base(info, focusCommand)
	{
	}
	
	protected override void OnCommandStart()
	{
		_helper.SpawnPropHandler = SpawnRemote;
		
		base.OnCommandStart();
		
		_sequenceManager.AddActionToSequence(_sequenceID, "BeamUpTarget", new Sequence.SequenceOperation(BeamUpTarget), null);
		_sequenceManager.AddActionToSequence(_sequenceID, "BeamDownTarget", new Sequence.SequenceOperation(BeamDownTarget), null);
	}
	
	protected void SpawnRemote()
	{
		HidePlaceholdersMesh();

		Transform newObj = LoadProp(Props.Remote_prefab, _character.CharacterAnimator.WeaponBone2.transform);
		
		_props.Add(newObj);
	}
	
	protected void BeamUpTarget(SequenceTriggerInfo triggerInfo, object[] paramObject)
	{
		if(_targetCells.Count > 0)
		{
			// With no target cells the field keeps its earlier value; content that is not a
			// character gives null.
			_targetCharacter	= _targetCells[0].Content as CharacterComponent;
		}
		
		if(_targetCharacter != null)
		{
			_targetCharacter.SetCharacterVisible(false);
		}
	}
	
	protected void BeamDownTarget(SequenceTriggerInfo triggerInfo, object[] paramObject)
	{
		// Relies on BeamUpTarget having run first to set the cached character.
		if(_targetCharacter != null)
		{
			_targetCharacter.SetCharacterVisible(true);
		}
	}
}
