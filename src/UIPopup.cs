/*
 * Reusable modal popup with two layouts: an info layout with one centre button and a confirmation
 * layout with left and right buttons, chosen by which Open overload is called. Opening localizes
 * labels by key, registers with the back button handler, blocks grid input and activates the
 * object. Each button click and Close run the matching callbacks, reset all callbacks and hide the
 * popup again. Subclasses change opening and click behaviour through the virtual OnOpen and click
 * methods.
 */
using Lorrorio.SabersEdge.Services;
using PathologicalGames;
using System;
using UnityEngine;

public class UIPopup : MonoBehaviour, IBackButtonListener
{
  public UILocalize TitleLabel;

  public UILocalize MessageLabel;

  public UILocalize LeftButtonLabel;

  public UILocalize RightButtonLabel;

  public UILocalize CenterButtonLabel;

  public UILabel UserIdLabel;

  public UIButton RightButton;

  public UIButton LeftButton;

  public UIButton CenterButton;

  public UIButton ExitButton;

  [SerializeField]
  private UISprite _vignette;

  [SerializeField]
  private GameObject _popupRoot;

  [SerializeField]
  public GameObject _randomEncounterIconGo;

  public event Action LeftButtonClicked = ()=>{};
  public event Action CenterButtonClicked = ()=>{};
  public event Action RightButtonClicked = ()=>{};
  /// <summary>
  /// Unlike the others, this event has no default handler; when one is set, Close runs it instead
  /// of the centre and right callbacks.
  /// </summary>
  public event Action CloseButtonClicked;

  private void Start()
  {
    // Starts hidden; at this point Close runs only the default empty handlers unless callers
    // subscribed earlier.
    Close();
  }

  public void Open(string titleLocKey, string messageLocKey, string centerButtonLocKey, bool showExitButton = true, bool showUserId = false)
  {
    if (_vignette != null)
    {
      // Depth 0 for a normal open, versus 50 when shown only as a blocker.
      _vignette.depth = 0;
    }
    if(TitleLabel != null){
        TitleLabel.key = titleLocKey;
        TitleLabel.Localize();
    }
    
    MessageLabel.key = messageLocKey;
    MessageLabel.Localize();
    CenterButtonLabel.key = centerButtonLocKey;
    CenterButtonLabel.Localize();

    AdaptPopupByType(PopupType.INFO);
    OnOpen();

    BlockGridInputs(true);

    gameObject.SetActive(true);
    if (_popupRoot != null)
    {
      _popupRoot.SetActive(true);
    }

    if (ExitButton != null)
    {
      ExitButton.gameObject.SetActive(showExitButton);
    }

    if (UserIdLabel != null)
    {
      // The user id is shown for the login-failed title or when the caller asks for it.
      if (titleLocKey == PopupMessage.LoginFailedTitle || showUserId)
      {
        UserIdLabel.gameObject.SetActive(true);
        UserIdLabel.text = ServiceLocator.Get<IAuthenticationService>().UserID;
      }
      else
      {
        UserIdLabel.gameObject.SetActive(false);
      }
    }
  }

  public void Open(string titleLocKey, string messageLocKey, string leftButtonLocKey, string rightButtonLocKey)
  {
    if (_vignette != null)
    {
      _vignette.depth = 0;
    }
    if (TitleLabel != null)
    {
      TitleLabel.key = titleLocKey;
      TitleLabel.Localize();
    }

    MessageLabel.key = messageLocKey;
    MessageLabel.Localize();
    LeftButtonLabel.key = leftButtonLocKey;
    LeftButtonLabel.Localize();
    RightButtonLabel.key = rightButtonLocKey;
    RightButtonLabel.Localize();

    AdaptPopupByType(PopupType.CONFIRMATION);
    OnOpen();

    BlockGridInputs(true);

    gameObject.SetActive(true);
    if (_popupRoot != null)
    {
      _popupRoot.SetActive(true);
    }
  }

  public void ShowRandomEncounterIcon()
  {
    if (_randomEncounterIconGo != null)
    {
      _randomEncounterIconGo.SetActive(true);
    }
  }

  /* 
    Used in the win/lose popup in grid mode, 
    so the lose popup can be under the win lose room
  */
  public void SetBlockerEnabled(bool enabled)
  {
    if (_vignette != null)
    {
      _vignette.depth = 50;
    }
    // Shows only the vignette blocker: the object is active but the popup body is hidden.
    gameObject.SetActive(enabled);
    if (_popupRoot != null)
    {
      _popupRoot.SetActive(false);
    }
  }

  public virtual void OnLeftButtonClicked()
  {
    InvokeLeftButtonClicked();
    // The callback runs first, then the handlers are reset, so the Close call that follows cannot
    // run the centre or right callbacks a second time.
    CleanDelegate();
    Close();
  }

  public virtual void OnCenterButtonClicked()
  {
    InvokeCenterButtonClicked();
    CleanDelegate();
    Close();
  }

  public virtual void OnRightButtonClicked()
  {
    InvokeRightButtonClicked();
    CleanDelegate();
    Close();
  }

  private void CleanDelegate()
  {
    LeftButtonClicked = ()=>{};
    CenterButtonClicked = ()=>{};
    RightButtonClicked = ()=>{};
    CloseButtonClicked = null;
  }

  private void AdaptPopupByType(PopupType type)
  {
    switch (type)
    {
      case PopupType.CONFIRMATION:
        if (RightButton != null)
          RightButton.gameObject.SetActive(true);
        if (LeftButton != null)
          LeftButton.gameObject.SetActive(true);
        if (CenterButton != null)
          CenterButton.gameObject.SetActive(false);
        break;
      case PopupType.INFO:
        if (RightButton != null)
          RightButton.gameObject.SetActive(false);
        if (LeftButton != null)
          LeftButton.gameObject.SetActive(false);
        if (CenterButton != null)
          CenterButton.gameObject.SetActive(true);
        break;
    }
  }

  /// <summary>
  /// Without a close handler, closing (including through the back button) runs the centre and right
  /// callbacks. Dismissing therefore acts like the centre button of an info popup or the right
  /// button of a confirmation popup; the left callback never runs here.
  /// </summary>
  public void Close()
  {
    if (CloseButtonClicked == null)
    {
      if(CenterButtonClicked != null)
        CenterButtonClicked();
      if(RightButtonClicked != null)
        RightButtonClicked();
    }
    else{
      CloseButtonClicked();
    }

    // Callbacks are cleared so they do not carry over to the next opening.
    CleanDelegate();

    if (_randomEncounterIconGo != null)
    {
      _randomEncounterIconGo.SetActive(false);
    }
    gameObject.SetActive(false);
    BlockGridInputs(false);
    BackButtonHandlerComponent.Instance.RemoveListener(this);
  }

  protected void InvokeLeftButtonClicked()
  {
    if (LeftButtonClicked != null)
    {
      LeftButtonClicked();
    }
  }

  protected void InvokeCenterButtonClicked()
  {
    if (CenterButtonClicked != null)
    {
      CenterButtonClicked();
    }
  }

  protected void InvokeRightButtonClicked()
  {
    if (RightButtonClicked != null)
    {
      RightButtonClicked();
    }
  }

  protected virtual void OnOpen()
  {
    // Back button registration happens only here, so an override that does not call base gets no
    // back button.
    BackButtonHandlerComponent.Instance.AddListener(this);
  }

  public void OnBackButton()
  {
    Close();
  }

  private void BlockGridInputs(bool enable)
  {
    // The lookup may return null, and then nothing is blocked.
    InGameInputs component = RegisterComponent.GetComponent<InGameInputs>("Grid");
    if (component != null)
    {
      component.BlockInputs(enable);
    }
  }

  private enum PopupType
  {
    INFO,
    CONFIRMATION
  }
}
