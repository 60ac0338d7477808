/*
 * Command that only waits: Update completes it once the elapsed time tracked by the base exceeds
 * one second.
 */
using UnityEngine;
using PathologicalGames;
using Lorrorio.SabersEdge.Data;
using Lorrorio.Core;

public class SkipTurnCommand : BaseCommand
{
    private const float kAnimationDelay = 1.0f;
    public SkipTurnCommand(CharacterComponent character) : base(character)
    {
    }

    protected override void PopulateCustomTarget()
    {
    }

    protected override void OnCommandStart()
    {
    }

    protected override void OnCommandCompleted()
    {
        base.OnCommandCompleted();
    }

    public override void Update()
    {
        base.Update();

        // The test is strictly greater than kAnimationDelay, so exactly 1.0 seconds does not yet
        // complete it.
        if (_elapsedTime > kAnimationDelay)
        {
            OnCommandCompleted();
        }
    }
}
