/*
 * Connection error popup that survives scene loads and is reached through a static Instance set in
 * Awake; the instance awakened last wins.
 */
using UnityEngine;

public class UIPopupConnectionError : UIPopup
{
  private static UIPopupConnectionError _instance = null;
  [SerializeField]
  private GameObject _reconnectionGO;

  [SerializeField]
  private UIWaitingResponseComponent _uiWaitingResponse;

  private void Awake()
  {
    _instance = this;
    DontDestroyOnLoad(gameObject);	
  }
  
  public static UIPopupConnectionError Instance
  {
    get
    {
      return _instance;
    }
  }

  public override void OnCenterButtonClicked()
  {
    // Only invokes the callbacks: the popup stays open and keeps its handlers, so the same button
    // can be pressed again.
    InvokeCenterButtonClicked();
  }

  /// <summary>
  /// While reconnecting, the centre button is replaced by the reconnection indicator and the
  /// waiting display.
  /// </summary>
  public void DisplayReconnecting(bool display)
  {
    CenterButton.gameObject.SetActive(!display);
    _reconnectionGO.SetActive(display);
    _uiWaitingResponse.EnableWaiting(display);
  }

  protected override void OnOpen ()
  {
    // Does not call base, so this popup is never registered with the back button handler.
    DisplayReconnecting(false);
  }
}
