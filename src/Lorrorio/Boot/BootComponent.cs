/*
 * Runs a scene's boot: Start picks a procedure from the BootProcedureType set on the component,
 * runs it as a Task with screen sleep disabled, then restores the sleep setting, replays any UI
 * request stored in TransitionManager, sends a BootCompleted message and removes itself. A static
 * instance count keeps a single component alive at a time; extra ones destroy their GameObject in
 * Awake. The Android entry points either store a request in TransitionManager during Start or
 * Connection procedures, or set a pending PAUSE UI that opens at once if boot has finished and
 * otherwise when it does.
 */
using UnityEngine;
using Lorrorio.Core;
using System.Collections;
using GalaSoft.MvvmLight.Messaging;
using System;
using Lorrorio.SabersEdge.Events;
using Lorrorio.Boot;

namespace Lorrorio.Boot
{
/// <summary>
/// BootComponent
/// </summary>
public class BootComponent : MonoBehaviour
{
    #region Singleton

    public static event System.Action OnWidgetCloseUIEvent = delegate { };
    public static event System.Action<string> OnWidgetOpenUIEvent = delegate { };
    #endregion

    /// <summary>
    /// Counts live components; Awake increments it and OnDestroy decrements it, so a destroyed
    /// duplicate also lowers it back.
    /// </summary>
    private static int _instanceCount = 0;

    #region Event handlers
    public event System.Action SceneBootStarted = () => { };
    #endregion
    
    private string _uiToOpen = string.Empty;

    public enum BootProcedures
    {
        Environment,
        WorldLoader,
        WorldOverview,
        MainGame,
        Start,
        Connection,
    }

    public BootProcedures BootProcedureType;

    private BootProcedureBase _bootProcedure;
    private bool _isCompleted;

    /// <summary>
    /// Awake
    /// </summary>
    void Awake()
    {
        gameObject.name = "_BootStep";
        ++_instanceCount;
        if (_instanceCount > 1)
        {
            Destroy(gameObject);
            return;
        }
    }

    #region Forced external input

    /// <summary>
    /// Start
    /// </summary>
    IEnumerator Start()
    {
        SceneBootStarted();

        // Deactivate sleep by default
        int sleepTimeout = Screen.sleepTimeout;
        // The previous timeout is kept in a local for the restore below; Connection, or any value
        // without a case, completes boot at once through the default branch and keeps NeverSleep.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        switch (BootProcedureType)
        {
            case BootProcedures.Environment:
                _bootProcedure = new EnvironmentSceneBootProcedure();
                break;
            case BootProcedures.MainGame:
                _bootProcedure = new MainGameSceneBootProcedure();
                break;
            case BootProcedures.WorldLoader:
                _bootProcedure = new WorldOverviewLoaderBootProcedure();
                break;
            case BootProcedures.WorldOverview:
                _bootProcedure = new WorldOverviewBootProcedure();
                break;
            case BootProcedures.Start:
                _bootProcedure = new DefaultBootProcedure();
                break;
            default:
                OnBootProcedureCompleted();
                yield break;
        }

        Task task = new Task(_bootProcedure.Execute());
        while (task.Running)
        {
            yield return null;
        }

        // Reset sleepTimeout to original value
        Screen.sleepTimeout = sleepTimeout;
        OnBootProcedureCompleted();
    }

    public int StepCount
    {
        // Throws NullReferenceException if read before Start has chosen a procedure, or after the
        // default branch chose none.
        get { return _bootProcedure.Steps.Count; }
    }

    void OnDestroy()
    {

        --_instanceCount;
    }

    /// <summary>
    /// Open a next quest from the external code
    /// </summary>
    /// <param name="questStr">Quest string</param>
    public void ReceiveNextQuestFromAndroid(string questStr)
    {
        // WorldLoader and WorldOverview have no case, so calls during those procedures do nothing.
        switch (BootProcedureType)
        {
            case BootProcedures.Connection:
            case BootProcedures.Start:
                TransitionManager.Instance.GoToNextQuest = true;
                break;
            case BootProcedures.Environment:
            case BootProcedures.MainGame:
                _uiToOpen = "PAUSE";
                if (_isCompleted)
                {
                    OpenUI();
                }
                break;
        }
    }

    /// <summary>
    /// Open an UI in WorldOverview from the external code
    /// </summary>
    /// <param name="uiToOpen">UI to open</param>
    public void ReceiveOpenWorldUIFromAndroid(string uiToOpen)
    {
        switch (BootProcedureType)
        {
            case BootProcedures.Connection:
            case BootProcedures.Start:
                TransitionManager.Instance.UIToOpen = uiToOpen;
                break;
            case BootProcedures.Environment:
            case BootProcedures.MainGame:
                // In Environment and MainGame the requested UI name is replaced by PAUSE.
                _uiToOpen = "PAUSE";
                if (_isCompleted)
                {
                    OpenUI();
                }
                break;
        }
    }

    void OpenUI()
    {
        // Opens nothing unless a request is pending; listeners receive the close event before the
        // open event.
        if(!string.IsNullOrEmpty(_uiToOpen))
        {
            OnWidgetCloseUIEvent();
            OnWidgetOpenUIEvent(_uiToOpen);
        }
    }
    #endregion
    
    void OnBootProcedureCompleted()
    {
        _isCompleted = true;
        // A stored world UI request takes precedence over a stored next-quest flag, and whichever
        // is handled is cleared first so it is consumed once; with neither, any PAUSE set during
        // boot opens. For Start and Connection the replayed request is written back to
        // TransitionManager, carrying it to the next boot.
        if (!string.IsNullOrEmpty(TransitionManager.Instance.UIToOpen))
        {
            string uiToOpen = TransitionManager.Instance.UIToOpen;
            TransitionManager.Instance.UIToOpen = string.Empty;
            ReceiveOpenWorldUIFromAndroid(uiToOpen);
        }
        else if (TransitionManager.Instance.GoToNextQuest)
        {
            TransitionManager.Instance.GoToNextQuest = false;
            ReceiveNextQuestFromAndroid(String.Empty);
        }
        else
        {
            OpenUI();
        }
        Messenger.Default.Send(new BootEvent(BootEventType.BootCompleted));
        // Removes only this component, which runs OnDestroy and lowers the instance count so a
        // later scene's BootComponent can run.
        Destroy(this);
    }
}
}
