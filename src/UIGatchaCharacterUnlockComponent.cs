/*
 * Plays the full-screen character unlock sequence. StartUnlockEvent switches the UI camera mask
 * and shows the character in the tavern scene with its stats, rarity and sheet. After
 * _delays.leadIn it plays sound, the level-up animation and rarity-indexed particles, and after
 * _delays.continueButton it calls Complete. Complete shows the continue button and waits for a
 * full-screen tap, which leads through Continue's fade-out to Done. Done restores the tavern,
 * camera and tooltip layer, then runs the callback from SetCompleteCallback.
 */
using System;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Data;
using Lorrorio.Localization;
using Lorrorio.AssetBundles;
using Lorrorio.SabersEdge.Events;
using UnityEngine;

public class UIGatchaCharacterUnlockComponent : UIBaseFullscreenPanelComponent
{
    private Action _callback;

    [SerializeField]
    private UICharacterDetailPanelComponent _characterDetail;

    [SerializeField]
    private GameObject _continueButton;

    [SerializeField]
    private UIRarityPanelComponent _rarityPanel;

    [SerializeField]
    private GameObject[] _upgradeFXPrefab;

    private GameObject _upgradeFX;

    private Character _character;

    [SerializeField]
    private UIAttributeTooltipComponent _skillTooltip;
    [SerializeField]
    private UIFullScreenInputComponent _fullScreenInput;

    [SerializeField]
    private UICharacterScreenDetailsSheetComponent _characterSheetPrefab;
    [SerializeField]
    private Transform _characterSheetAnchor;
    private UICharacterScreenDetailsSheetComponent _sheetComponent;
    private Animator _animator;

    [SerializeField]
    private Delays _delays;

    private UICameraLayerSelector _cameraLayerSelector;
    private UITavern _tavern;

    [Serializable]
    public class Delays
    {
        /// <summary>
        /// Seconds before the level-up effects start.
        /// </summary>
        public float leadIn;
        /// <summary>
        /// Seconds after the effects start before Complete is called.
        /// </summary>
        public float continueButton;
    }

    public override MenuType MenuType
    {
        get
        {
            return global::MenuType.Loot;
        }
    }

    public void SetCompleteCallback(Action callback)
    {
        _callback = callback;
    }

    private void Awake()
    {
        _sheetComponent = Instantiate(_characterSheetPrefab) as UICharacterScreenDetailsSheetComponent;
        _sheetComponent.transform.ReParent(_characterSheetAnchor);
        _animator = GetComponent<Animator>();

        _cameraLayerSelector = GameObject.FindGameObjectWithTag("UI_Camera").GetComponent<UICameraLayerSelector>();
    }

    public void StartUnlockEvent(Character c)
    {
        _cameraLayerSelector.SetLayerMask(UICameraLayerSelector.MaskType.UnlockScreen);

        _animator.SetInteger("Rarity", (int)c.Rarity);
        _character = c;

        // Registered components are looked up by name on each start, so the tavern found here is
        // the one Done later hides.
        _tavern = RegisterComponent.GetComponent<UITavern>("Tavern3D");
        _tavern.gameObject.SetActive(true);

        _tavern.SwitchCamForCharacterUnlock();
        _tavern.ShowCharacter(c);

        RegisterComponent.GetGameObject("TavernGeo3D").SetActive(true);
        RegisterComponent.GetComponent<Animator>("TavernRenderCam").CrossFade("Anm_UnlockScreen", 0);

        _characterDetail.ShowCharacterStats(c, false);
        _rarityPanel.SetCharacter(c, false);

        _continueButton.SetActive(false);

        Messenger.Default.Send(new CharacterScreenEvent());

        _sheetComponent.Init(c);

        ChangeAttributeTooltipLayer(true);

        LeanTween.delayedCall(_delays.leadIn, () =>
        {
            // The sound table is indexed by rarity halved with integer division, so rarity 3 picks
            // entry 1. The effect prefab array below is indexed by the full rarity value and must
            // have an entry for each.
            SFXEvent e = new SFXEvent(SFXEventType.SFXNormalSound, AudioSFXConstants.SFX_UnlockUpgrade[(int)c.Rarity / 2]);
            e.SendSFXEvent();

            _tavern.CharacterLevelUp(false);

            _upgradeFX = Instantiate(_upgradeFXPrefab[(int)c.Rarity]) as GameObject;

            _upgradeFX.transform.ReParent(RegisterComponent.GetComponent<Transform>("TavernGround"));
            
            var ps = _upgradeFX.GetComponentsInChildren<ParticleSystem>();

            foreach (var p in ps)
            {
                p.Play();
            }

            LeanTween.delayedCall(_delays.continueButton, () =>
            {
                Complete();
            });
        });
    }

    public void Complete()
    {
        _continueButton.SetActive(true);
        // Subscribing only here means taps during the lead-in and effect delays are ignored.
        _fullScreenInput.FullScreenInput += OnFullScreenInput;
    }

    public void Done()
    {
        Destroy(_upgradeFX);

        _cameraLayerSelector.SetLayerMask(UICameraLayerSelector.MaskType.Default);

        RegisterComponent.GetComponent<Animator>("TavernRenderCam").CrossFade("Anm_TavernCamera", 0);

        _tavern.HideCharacter();
        _tavern.gameObject.SetActive(false);

        RegisterComponent.GetGameObject("TavernGeo3D").SetActive(false);

        gameObject.SetActive(false);
        ChangeAttributeTooltipLayer(false);
        // SetCompleteCallback must have been called before this point, since the callback is
        // invoked without a null check.
        _callback ();
    }

    private void Continue()
    {
        _continueButton.SetActive(false);
        _animator.SetTrigger("FadeOut");
        // Done waits for the length the animator reports for its current layer-0 state, read just
        // after the FadeOut trigger is set.
        LeanTween.delayedCall(_animator.GetCurrentAnimatorStateInfo(0).length, () =>
        {
            Done();
        });

        var e = new SFXEvent(SFXEventType.SFXNormalSound, LootAudio.SFX_Character_Unlock_Transition);
        e.SendSFXEvent();
    }

    private void OnFullScreenInput()
    {
        // Unsubscribing first keeps a second tap from starting Continue again.
        _fullScreenInput.FullScreenInput -= OnFullScreenInput;

        Continue();
    }

    private void ChangeAttributeTooltipLayer(bool entering)
    {
        var c = RegisterComponent.GetComponent<UIAttributeTooltipComponent>("AttributeTooltip");
        if (c != null)
        {
            // Entering moves the shared attribute tooltip to the unlock screen's UI layer, and
            // leaving puts it back on 2DUI; if no tooltip is registered nothing changes.
            var layerName = entering ? "CharacterUnlockScreenUI" : "2DUI";
            c.ChangeLayer(layerName);
        }
    }
}
