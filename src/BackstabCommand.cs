/*
 * Special-action command that sets three animation-event callbacks on the shared helper before the
 * base start runs. One spawns a knife on the first weapon bone, one sets the character directly
 * onto the first target cell, and one puts it back where it stood.
 */
using UnityEngine;
using PathologicalGames;
using Lorrorio.SabersEdge.Data;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Skills;
using Lorrorio.SabersEdge.Events;

public class BackstabCommand : BaseSpecialActionCommand
{
	/// <summary>
	/// Position saved by MoveToTarget so that MoveBackToOrigin can restore it.
	/// </summary>
	private Vector3 _origin;

    public BackstabCommand(ConnectionInfo info, bool focusCommand) : base(info, focusCommand)
    {
    }

    protected override void OnCommandStart()
    {
        _helper.BackstabMoveHandler = MoveToTarget;
        _helper.BackstabGoBackHandler = MoveBackToOrigin;
        _helper.SpawnPropHandler = SpawnKnife;

        base.OnCommandStart();
    }

	protected void SpawnKnife()
	{
        HidePlaceholdersMesh();

        Transform knife = LoadProp(Props.Knife_prefab, _character.CharacterAnimator.WeaponBone1.transform);
        _props.Add(knife);
    }

	protected void MoveToTarget()
	{
        _origin = _character.transform.position;

        _character.transform.position = _targetCells[0].transform.position;
    }

	protected void MoveBackToOrigin()
	{
		_character.transform.position = _origin;
	}
}
