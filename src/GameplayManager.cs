/*
 * A Unity component that creates the stage, grid, camera and sequence managers in Awake, links
 * them to one another and drives them every frame. Update advances the sequence manager, treats a
 * press released within the tooltip press delay as a tap and raycasts it against characters, and
 * every 600 seconds asks the authentication service for the server time. It listens for boot
 * events until loading completes, then tells the grid manager. OnDestroy uninitializes the stage
 * and grid managers, clears the links and unregisters from the messenger.
 */
using Lorrorio.AssetBundles;
using Lorrorio.SabersEdge;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Services;
using System;
using UnityEngine;


public class GameplayManager : MonoBehaviour {

    //######################################## Private Attributes #######################################
    private StageManager _stageManager;
    private GridManager _gridManager;
    private SequenceManager _sequenceManager;
    private CameraManager _cameraManager;

    private float _tapStartTime;

	private float _nextServerTimeCheck;
	private float _serverTimeRetreiveDelay = 600f; // We should check server every 10 minutes

    //######################################## Encapsulation Methods #######################################
    public StageManager StageManager{ get {return _stageManager;} }
    public GridManager GridManager{ get {return _gridManager;} }
    public SequenceManager SequenceManager { get {return _sequenceManager;}}
    public CameraManager CameraManager { get { return _cameraManager; } }

    /// <summary>
    /// Screen diagonal in inches: the pixel diagonal divided by dpi, using 109 when Unity reports a
    /// dpi of 0. For example, 1920x1080 gives about 2203 pixels, which at 441 dpi is about 5.0.
    /// </summary>
    public float ScreenSize {
        get {
            float widthSquared = Screen.width * Screen.width;
            float heightSquared = Screen.height * Screen.height;
            float diagonal = Mathf.Sqrt(widthSquared + heightSquared);
            float dpi = Screen.dpi;
            dpi = dpi == 0 ? 109 : dpi;
            return diagonal / dpi;
        }
    }

    //######################################## Methods #######################################        /
    void Awake () {
        _cameraManager = new CameraManager();
        _stageManager = new StageManager();
        _gridManager = new GridManager();
        _sequenceManager = new SequenceManager();

        RegisterComponent registerComp = gameObject.AddComponent<RegisterComponent>() as RegisterComponent;
        registerComp.Id = "GameplayManager";

        // The stage manager gets the camera and grid, and the grid and camera point back to the
        // stage manager. OnDestroy clears these same four links.
        _stageManager.CameraManager = _cameraManager;
        _stageManager.GridManager = _gridManager;
        _gridManager.StageManager = _stageManager;
        _cameraManager.StageManager = _stageManager;

        _cameraManager.RegisterStageCamera();

        Messenger.Default.Register<BootEvent>(this, OnLoadingCompleted);

		// The first server time request comes one full delay (600 s) after Awake, not right away.
		_nextServerTimeCheck = _serverTimeRetreiveDelay;
	}

	void Update() {
        if( _sequenceManager != null ) {
            _sequenceManager.OnGameplayUpdate();
        }

        // Records the press start for either the first touch beginning or a left mouse press. &&
        // binds tighter than ||, so the mouse check stands on its own.
        if(Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began || Input.GetMouseButtonDown(0)) {
            _tapStartTime = Time.time;
        }

        // A release of the first touch or of the left mouse button counts as a tap only if it
        // comes within the configured press delay of the last recorded press.
        if( Input.touchCount > 0 ) {
            if( Input.GetTouch(0).phase == TouchPhase.Ended && IsInTapTime()) {
                CheckForCharacterClicked(Input.GetTouch(0).position);
            }
        } 
        if( Input.GetMouseButtonUp(0) && IsInTapTime() ) {
            CheckForCharacterClicked(Input.mousePosition);
        }

        // retrieve server time periodically
        _nextServerTimeCheck -= Time.deltaTime;
        // The countdown resets before the request is made, and the callback ignores its result, so
        // a failed request simply waits for the next period.
        if(_nextServerTimeCheck <= 0) {
            _nextServerTimeCheck = _serverTimeRetreiveDelay;

            IAuthenticationService auth = ServiceLocator.Get<IAuthenticationService>();
            if (auth != null) {
                auth.GetServerTime((result, serverTimeISO) => {
                    // nothing to do, we're just updating the server time
                });
            }
        }
    }

    private bool IsInTapTime() {
        // A press held as long as TooltipPressDelay or longer is not a tap.
        return Time.time - _tapStartTime < DataManager.Instance.GameConfiguration.UIConfiguration.TooltipPressDelay;
    }

    private void CheckForCharacterClicked(Vector2 position) {
        if( _stageManager.PlayerCanSelectTarget ) {
            Ray ray = _cameraManager.StageCamera.StageCamera.ScreenPointToRay(position);
            RaycastHit hit;
            
            // Only the nearest collider is tested; hits without a CharacterHealthComponent are
            // ignored.
            if( Physics.Raycast(ray, out hit) ) {
                var health = hit.transform.gameObject.GetComponent<CharacterHealthComponent>();
                if( health != null) {
                    // A target change is tracked only when the clicked character is AI-controlled
                    // and its Id differs from the current player target. The click is forwarded to
                    // the stage manager either way.
                    if( health.Character.IsAIPlayer && _stageManager.CommandManager.TargetController.PlayerTarget.Character.Id != health.Character.Character.Id) {
                        DataTracker.Instance.ChangedTarget();
                    }
                    _stageManager.OnCharacterClicked(health.Character);
                }
            }
        }
    }

    void OnDestroy() {
        _stageManager.Uninitialize();
        _gridManager.Uninitialize();

        _stageManager.CameraManager = null;
        _stageManager.GridManager = null;
        _gridManager.StageManager = null;
        _cameraManager.StageManager = null;

        _cameraManager = null;
        _stageManager = null;
        _gridManager = null;
        _sequenceManager = null;

        Messenger.Default.Unregister(this);

    }

    private void OnLoadingCompleted(BootEvent bootEvent) {

        // Other boot event types leave the subscription in place. After LoadingCompleted it
        // unsubscribes, so the grid manager is notified only once.
        if(bootEvent.Type == BootEventType.LoadingCompleted) {
            Messenger.Default.Unregister<BootEvent>(this);
            _gridManager.OnLoadingCompleted();
        }
    }
}
