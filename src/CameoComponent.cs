/*
 * Shows one character as a small card. SetCharacter stores the character, loads its portrait from
 * an asset bundle, and sets the rarity frame, background, faction icon and optional level and
 * power labels. Start hides the combo marker and fetches the shared character tooltip, which the
 * tooltip callbacks then open, close and rescale for the stored character. SetCharacter should run
 * before any tooltip gesture, because the tooltip opens for whatever _charComp holds.
 */
using UnityEngine;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.AssetBundles;
using Lorrorio.SabersEdge;
using Lorrorio.SabersEdge.Events;
using PathologicalGames;

public class CameoComponent : MonoBehaviour, ITooltipable
{
    [SerializeField]
    private UITexture _portraitTexture;
    [SerializeField]
    private UISprite _frameSprite;
    [SerializeField]
    private UISprite _backgroundSprite;
    [SerializeField]
    private GameObject _inComboGO;
    [SerializeField]
    private UISprite _factionSprite;
    [SerializeField]
    private GameObject _statsGO;
    [SerializeField]
    private UILabel _levelLabel;
    [SerializeField]
    private UILabel _powerLabel;

    /// <summary>
    /// Set by SetCharacter and read by UpdateSprites, the tooltip callbacks and CharComp; it stays
    /// null until the first SetCharacter call.
    /// </summary>
    private CharacterComponent _charComp;
    private Camera _uiCamera;
    private UICharacterTooltipComponent _characterTooltip;

    bool ITooltipable.IsSticky
    {
        get
        {
            return true;
        }
    }

    void ITooltipable.OnTooltipGesture(TooltipInfo tooltipInfo)
    {
        // Start fills this reference, so gestures are ignored before Start runs or if the registry
        // lookup returned nothing.
        if (_characterTooltip == null) return;

        // A press opens the tooltip at the gesture position for the stored character, and a
        // release closes it.
        if (tooltipInfo.Pressed)
        {
            _characterTooltip.Open(_charComp, tooltipInfo.Position);
        }
        else
        {
            _characterTooltip.Close();
        }
    }

    void ITooltipable.OnTooltipUpdate(TooltipInfo tooltipInfo)
    {
        if (_characterTooltip != null)
        {
            TooltipHelper.SetScale(_characterTooltip.Root, tooltipInfo);
        }
    }

    #region Properties

    public CharacterComponent CharComp
    {
        get { return _charComp; }
    }

    #endregion

    #region Private

    void Start()
    {
        _uiCamera = GameObject.FindGameObjectWithTag("UI_Camera").camera;
        // Places the cameo on the tooltip layer so it can receive tooltip gestures.
        gameObject.layer = LayerMask.NameToLayer("Tooltipable");

        _inComboGO.SetActive(false);

        // Fetched from the registry by the "CharacterTooltip" key; every cameo asks for that same
        // key.
        _characterTooltip = RegisterComponent.GetComponent<UICharacterTooltipComponent>("CharacterTooltip");
    }

    private void UpdateSprites()
    {
        // Rarity picks both the frame and the background sprite names; this reads _charComp, which
        // is why SetCharacter assigns it before calling here.
        _frameSprite.spriteName = SpriteInfos.GetCardFrameForRarity(_charComp.Character.Rarity);
        _backgroundSprite.spriteName = SpriteInfos.GetCardBackgroundForRarity(_charComp.Character.Rarity);
    }

    #endregion

    #region Public 

    public void SetCharacter(CharacterComponent charComp, bool showStats)
    {
        _charComp = charComp;
        
        // Loaded from the textures bundle by the skin's cameo portrait name; if the loaded asset
        // is not a Texture, the "as" cast leaves the portrait null.
        _portraitTexture.mainTexture = ContentProvider.Instance.LoadBundledAsset(BundleDependencies.Textures, _charComp.Character.Skin.CameoPortrait, typeof(Texture)) as Texture;
        UpdateSprites();
        
        _statsGO.SetActive(showStats);
        _factionSprite.spriteName = charComp.Character.Profile.Faction.MediumIconName;

        // With stats hidden, the labels keep their earlier text, but _statsGO is off so that text
        // is not seen.
        if (showStats)
        {
            // Each label is a localized abbreviation, a space, then the number.
            _levelLabel.text = Lorrorio.Localization.Localization.GetString("UI_Level_Abbr_loc") + " " + charComp.Character.Level;
            _powerLabel.text = Lorrorio.Localization.Localization.GetString("UI_Power_Abbr_loc") + " " + charComp.Character.TotalPOW;
        }
    }

    /// <summary>
    /// CameoHolderComponent also calls this each time the current or side character changes.
    /// </summary>
    public void SetInCombo(bool inCombo)
    {
        _inComboGO.SetActive(inCombo);
    }

    
    #endregion

}
