/*
 * Special-action command that adds nothing of its own: starting defers entirely to the base
 * special-action flow, and SpawnRemote has an empty body.
 */
using UnityEngine;
using PathologicalGames;
using Lorrorio.SabersEdge.Data;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Skills;
using Lorrorio.SabersEdge.Events;

public class AirStrikeCommand : BaseSpecialActionCommand
{
    public AirStrikeCommand(ConnectionInfo info, bool focusCommand) : base(info, focusCommand)
    {
    }

    protected override void OnCommandStart()
    {
        base.OnCommandStart();
    }

    protected void SpawnRemote()
    {
    }
}
