/*
 * Shows one purchase option of a loot pack and drives its claim button. Init fills in the price,
 * currency icon, reward quantity and description. For the special option, CheckFree picks either a
 * paid state with a countdown to the next free claim or a free-claim state. A once-per-second
 * coroutine, wrapped in a Task, runs UpdateTime until the free time arrives. Purchase shows a
 * waiting indicator and raises PurchasePackClicked with the option and whether it is expected to
 * be free.
 */
using Lorrorio.Core;
using Lorrorio.Localization;
using Lorrorio.SabersEdge.Data;
using System;
using System.Collections;
using UnityEngine;

public class UIGatchaPackOption : MonoBehaviour
{
    #region Bindings

    [SerializeField]
    private UILabel _qtyLabel = null;
    [SerializeField]
    private UILabel _keyLabel = null;
    [SerializeField]
    private UILabel _descriptionLabel = null;
    [SerializeField]
    private UISprite _currency = null;
    [SerializeField]
    private UILabel _claimLabel = null;
    [SerializeField]
    private UIButton _claimButton = null;
    [SerializeField]
    private GameObject _claimNotifier = null;
    [SerializeField]
    private GameObject _lines = null;
    [SerializeField]
    private UIWaitingResponseComponent _waitingForResponse = null;

    #endregion Bindings

    #region Events

    public event Action<LootPackOption, bool> PurchasePackClicked = (a, b) => { };

    #endregion Events

    #region Methods

    #endregion Methods

    #region Getters/Setters

    public LootPackOption LootPackOption
    {
        get
        {
            return _option;
        }
    }

    #endregion Getters/Setters

    #region Variables

    private Task _countdownManager;
    /// <summary>
    /// True while the option can be claimed for free. It is sent with every purchase click and used
    /// by the notifier.
    /// </summary>
    private bool _freeExpectations = false;
    private DateTime _nextFree;
    private LootpackPurchaseOption _purchaseOption;
    private LootPackOption _option;

    #endregion Variables

    #region Unity

    #endregion Unity

    /// <summary>
    /// The icon and price come from the first nonzero cost among stones, doubloons and custom
    /// currency; if none is nonzero the price shows 0. Labels are filled only when the currency
    /// sprite is bound.
    /// </summary>
    public void Init(LootpackPurchaseOption details)
    {
        _purchaseOption = details;
        _option = _purchaseOption.LootPackOption;

        int value = 0;

        if (_currency != null)
        {
            if (_option.Cost.Stones > 0)
            {
                _currency.spriteName = "Tex_Icon_SoulStone";
                _currency.MakePixelPerfect();
                value = _option.Cost.Stones;
            }
            else if (_option.Cost.Doubloons > 0)
            {
                _currency.spriteName = "Tex_Icon_Doubloons";
                _currency.MakePixelPerfect();
                value = _option.Cost.Doubloons;
            }
            else if (_option.Cost.HasCustomCurrency())
            {
                _currency.spriteName = details.CustomCurrencyType.CurrencyVisual.SmallIconName;
                _currency.MakePixelPerfect();
                value = details.CustomCurrencyCost;
            }
            _claimLabel.text = value.ToString();
            _qtyLabel.text = _option.Reward.Count.ToString();
            // A reward count of exactly 1 uses the singular key text.
            _keyLabel.text = _option.Reward.Count == 1 ? Localization.GetString("UI_Gacha_Keys_Unique") : Localization.GetString("UI_Gacha_Keys_Multiple");

            if (details.LootPackOption != null)
            {
                var locInfo = details.LootPackOption.LocalizationInfo;
                if (locInfo != null)
                {
                    _descriptionLabel.text = Localization.GetString(locInfo.Description);
                }
                else
                    _descriptionLabel.text = string.Empty;
            }
        }
    }

    #region Events

    #endregion Events

    #region Methods
    public void SetOptionEnabled(bool enabled)
    {
        _claimButton.enabled = enabled;
        _claimButton.SetState(enabled ? UIButton.State.Normal : UIButton.State.Disabled, true);
        UpdateNotifier();
    }

    public GameObject GetButton()
    {
        return _claimButton.gameObject;
    }
    /// <summary>
    /// Once the free time has passed, it switches to the free claim and stops the countdown.
    /// Otherwise the text depends on the time left: 2 h 5 min uses the hours text, 45 min 10 s the
    /// minutes text, and 30 s the seconds text.
    /// </summary>
    private void UpdateTime()
    {
        TimeSpan ts = _nextFree.Subtract(TimeTracker.Instance.ServerTime);
        if (ts.TotalMilliseconds < 0)
        {
            ActivateFreeClaim();
            _countdownManager.Stop();
        }
        else if (ts.TotalHours >= 1)
            _descriptionLabel.text = string.Format(Localization.GetString("UI_LootPack_Free_Timer_Hours"), ts.Hours, ts.Minutes, ts.Seconds);
        else if (ts.TotalMinutes >= 1)
            _descriptionLabel.text = string.Format(Localization.GetString("UI_LootPack_Free_Timer"), ts.Hours, ts.Minutes, ts.Seconds);
        else
            _descriptionLabel.text = string.Format(Localization.GetString("UI_LootPack_Free_Timer_Seconds"), ts.Hours, ts.Minutes, ts.Seconds);
    }

    #endregion Methods

    #region Coroutines

    private IEnumerator CountdownManager()
    {
        while (true)
        {
            yield return new WaitForSeconds(1);
            UpdateTime();
        }
    }

    #endregion Coroutines

    #region Actions

    /// <summary>
    /// Call after Init. A future free time starts the countdown and enables the claim button only
    /// if the player can pay. A past free time enables the free claim at once.
    /// </summary>
    public void CheckFree()
    {
        _nextFree = TimeTracker.ConvertServerDate(_purchaseOption.TimeForNextFree);
        if (_nextFree.Subtract(TimeTracker.Instance.ServerTime).TotalMilliseconds > 0)
        {
            UpdateTime();
            _countdownManager = new Task(CountdownManager(), true);

            _freeExpectations = false;
            _claimLabel.text = Localization.GetString("btn_claim");

            if (DataManager.Instance.CurrentPlayer.Inventory.HasCurrency(_option.Cost))
            {
                _claimButton.SetState(UIButton.State.Normal, false);
                _claimButton.GetComponent<BoxCollider>().enabled = true;
            }
            else
            {
                _descriptionLabel.text = Localization.GetString("UI_LootPack_Free_ClaimNow");
                _claimButton.SetState(UIButton.State.Disabled, false);
                _claimButton.GetComponent<BoxCollider>().enabled = false;
            }

            UpdateNotifier();
        }
        else
            ActivateFreeClaim();
    }

    private void ActivateFreeClaim()
    {
        _descriptionLabel.text = Localization.GetString("UI_LootPack_Free_ClaimNow");
        _claimLabel.text = Localization.GetString("btn_free");
        _claimButton.SetState(UIButton.State.Normal, false);
        _claimButton.GetComponent<BoxCollider>().enabled = true;
        _freeExpectations = true;
        UpdateNotifier();
    }

    /// <summary>
    /// The badge shows only when the button is active and enabled and the claim is either free or
    /// affordable.
    /// </summary>
    private void UpdateNotifier()
    {
        if (_claimNotifier != null)
            _claimNotifier.SetActive(_claimButton.isActiveAndEnabled && (_freeExpectations || DataManager.Instance.CurrentPlayer.Inventory.HasCurrency(_option.Cost)));
    }

    /// <summary>
    /// The indicator stays on until a listener calls DisableWaiting.
    /// </summary>
    public void Purchase()
    {
        _waitingForResponse.EnableWaiting(true);
        PurchasePackClicked(_option, _freeExpectations);
    }

    public void DisableWaiting()
    {
        _waitingForResponse.EnableWaiting(false);
    }

    public void DisableLines()
    {
        _lines.SetActive(false);
    }

    /// <summary>
    /// Stops the countdown, which starts again only if CheckFree is called again.
    /// </summary>
    private void OnDisable()
    {
        if (_countdownManager != null)
            _countdownManager.Stop();
    }

    #endregion Actions
}
