using System.Collections;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.Boot;
using Lorrorio.SabersEdge.Events;
using UnityEngine;

/// <summary>
/// First of the common steps: shows the loading screen for the whole procedure and follows the
/// procedure's steps. When its last step has completed, loading is complete: the loading screen
/// goes away, the loading time is tracked (once analytics run) and BootEventType.LoadingCompleted
/// is sent, so the scene's objects start on a fully loaded scene.
/// </summary>
public class InitLoadingScreenBootStep : BaseBootStep
{
    private readonly BootProcedureBase _procedure;
    private int _stepCount;
    private int _completedSteps;

    public InitLoadingScreenBootStep(BootProcedureBase procedure)
    {
        _procedure = procedure;
    }

    public override IEnumerator Run()
    {
        LoadingScreenManager.Instance.ShowLoadingScreen();

        // This step counts itself: it listens before it ends, and its own end is the first
        // completion heard.
        _stepCount = _procedure.Steps.Count;
        _completedSteps = 0;
        BootProcedureBase.StepCompleted += OnStepCompleted;

        // One frame, so the loading screen is drawn before the next steps start.
        yield return null;
    }

    private void OnStepCompleted()
    {
        _completedSteps++;
        if (_completedSteps < _stepCount)
        {
            return;
        }

        BootProcedureBase.StepCompleted -= OnStepCompleted;

        LoadingScreenManager.Instance.HideLoadingScreen();

        if (DataTracker.Instance.IsInitialized)
        {
            DataTracker.Instance.OnLoadingComplete(Time.realtimeSinceStartup);
        }

        Messenger.Default.Send(new BootEvent(BootEventType.LoadingCompleted));
    }
}
