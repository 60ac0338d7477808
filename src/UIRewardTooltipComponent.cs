using UnityEngine;
using Lorrorio.SabersEdge.Data;
using Lorrorio.Localization;

/// <summary>
/// Tooltip shown for a reward card: character, gear, XP pack or currency. Each Show overload sets
/// which rows are visible, fills them, positions the panel and then activates it.
/// </summary>
public class UIRewardTooltipComponent : MonoBehaviour
{
    private const string UI_LOCALIZATION_QUANTITY = "UI_Tooltip_Quantity";

    [SerializeField]
    private UIPanel _rootPanel;

    [SerializeField]
    private UISprite _tooltipBackground;

    [SerializeField]
    private UILabel _nameLabel;

    [SerializeField]
    private UISprite _rarityIcon;

    [SerializeField]
    private UILabel _rarityLabel;

    [SerializeField]
    private UILabel _valueLabel;

    [SerializeField]
    private GameObject _valueTopAnchor;

    private Vector3 _valueDefaultPosition;

    public Transform Root
    {
        get { return _rootPanel.transform; }
    }

    private void Start()
    {
        // The value label's editor position is captured before anything moves it, so SetupTooltip
        // can restore it after a rarity-less tooltip has moved it to the top anchor.
        _valueDefaultPosition = _valueLabel.transform.localPosition;
        // The tooltip starts hidden and appears only once a Show overload is called.
        Hide();
    }

    /// <summary>
    /// Setup tooltip information for a Character card.
    /// </summary>
    /// <param name="character">Display tooltip for this character.</param>
    public void Show(Character character, Vector2 clickPosition)
    {
        // Setup tooltip display
        SetupTooltip (true, true);

        // Setup name label
        _nameLabel.text = Localization.GetString(character.Localization.Name);

        // Setup rarity icon & label
        _rarityIcon.spriteName = SpriteInfos.GetRarityGemForRarity(character.Rarity);
        _rarityLabel.text = character.GetLocalizedRarity();

        //First check if the character  is already unlocked. If so get the shards quantity otherwise show the progress the player has to reach for unlocking
        string shardQuantity = "--";
        int charactershards = 0;
        // The flag passed as true is part of this lookup. A null result means the player does not
        // own the character, and the else branch then shows progress toward unlocking it.
        Character characterOwned = DataManager.Instance.CurrentPlayer.Crew.GetCharacterById(character.Id, true);
        if (characterOwned != null)
        {
            charactershards = characterOwned.Shards;

            // A Unique character has no next upgrade, so the target reads "--". For example, 12
            // shards gives "12/--".
            if (characterOwned.Rarity == RarityLevel.Unique)
            {
                shardQuantity = "--";
            }
            else
            {
                shardQuantity = characterOwned.ShardsForNextUpgrade().ToString();
            }
        }
        else
        {
            charactershards = 0;
            // For a character the player does not own, the current count is 0 and the target is
            // the unlock cost, so a cost of 10 gives "0/10".
            shardQuantity = character.CharacterUpgradeRequirements.Unlock.ToString();
        }

        // The localized quantity string is expected to contain a {0} placeholder that receives
        // "owned/target".
        _valueLabel.text = string.Format(Localization.GetString(UI_LOCALIZATION_QUANTITY), charactershards.ToString() + "/" + shardQuantity);

        // Vector2.zero means no position was given, so the tooltip keeps its previous placement.
        if (clickPosition != Vector2.zero)
        {
            UpdatePosition(clickPosition);
        }

        _rootPanel.gameObject.SetActive(true);
    }

    /// <summary>
    /// Setup tooltip information for a Gear card.
    /// </summary>
    /// <param name="gear">Display tooltip for this gear.</param>
    public void Show(Gear gear, Vector2 clickPosition)
    {
        // Setup tooltip display
        SetupTooltip(true, false);

        // Setup name label
        _nameLabel.text = Localization.GetString(gear.GearNameLoc);

        // Setup rarity icon & label
        _rarityIcon.spriteName = SpriteInfos.GetRarityGemForRarity(gear.RarityLevel);
        _rarityLabel.text = gear.GetLocalizedRarity();

        if (clickPosition != Vector2.zero)
        {
            UpdatePosition(clickPosition);
        }

        _rootPanel.gameObject.SetActive(true);
    }

    /// <summary>
    /// Setup tooltip information for a XP pack.
    /// </summary>
    /// <param name="xpPack">Display tooltip for this pack.</param>
    public void Show(XpPack xpPack, Vector2 clickPosition)
    {
        // Setup tooltip display
        SetupTooltip (true, true);

        // Setup name label
        _nameLabel.text = Localization.GetString("UI_Tooltip_Experience"); 

        // Setup rarity icon & label
        _rarityIcon.spriteName = SpriteInfos.GetRarityGemForRarity(xpPack.Rarity);
        _rarityLabel.text = xpPack.GetLocalizedRarity();

        _valueLabel.text = xpPack.Value.ToString();
        // This overwrites the raw value written on the line above, so only the formatted text is
        // ever displayed.
        _valueLabel.text = string.Format(Localization.GetString(UI_LOCALIZATION_QUANTITY), xpPack.Value);

        if (clickPosition != Vector2.zero)
        {
            UpdatePosition(clickPosition);
        }

        _rootPanel.gameObject.SetActive(true);
    }

    public void Show(CurrencyVisual currencyVisual,int quantity, Vector2 clickPosition)
    {
        // Setup tooltip display
        SetupTooltip (false, true);

        // Setup name label
        _nameLabel.text = Localization.GetString(currencyVisual.NameLoc); 

        _valueLabel.text = string.Format(Localization.GetString(UI_LOCALIZATION_QUANTITY), quantity);

        if (clickPosition != Vector2.zero)
        {
            UpdatePosition(clickPosition);
        }

        _rootPanel.gameObject.SetActive(true);
    }

    /// <summary>
    /// Initializes the tooltip
    /// </summary>
    /// <param name="isRarityDisplayed">True if rarity shown</param>
    /// <param name="isValueDisplayed">True if value shown</param>
    private void SetupTooltip(bool isRarityDisplayed, bool isValueDisplayed)
    {
        _rarityIcon.gameObject.SetActive(isRarityDisplayed);
        _rarityLabel.gameObject.SetActive(isRarityDisplayed);
        _valueLabel.gameObject.SetActive(isValueDisplayed);

        // When only the value row is visible, it moves up to the top anchor to fill the gap left
        // by the hidden rarity rows.
        if (!isRarityDisplayed && isValueDisplayed)
        {
            _valueLabel.gameObject.transform.localPosition = _valueTopAnchor.gameObject.transform.localPosition;
        }
        else
        {
            _valueLabel.gameObject.transform.localPosition = _valueDefaultPosition;
        }
    }

    /// <summary>
    /// Hides the tooltip
    /// </summary>
    public void Hide()
    {
        _rootPanel.gameObject.SetActive(false);
    }

    /// <summary>
    /// Updates the tooltip position
    /// </summary>
    /// <param name="position">Position of object that opened the tooltip</param>
    private void UpdatePosition(Vector2 position)
    {
        // The position is read as a 0..1 fraction of the panel and mapped to panel-centred
        // coordinates. For example, on an 800-wide panel, x=0.25 gives 800*0.25-400 = -200.
        float halfGUIPanelWidth = _rootPanel.width * 0.5f;
        float halfGUIPanelHeight = _rootPanel.height * 0.5f;

        float halfTooltipBackgroundWidth = _tooltipBackground.width * 0.5f;
        float halfTooltipBackgroundHeight = _tooltipBackground.height * 0.5f;

        Vector3 localPosition = new Vector3(_rootPanel.width * position.x - halfGUIPanelWidth, _rootPanel.height * position.y - halfGUIPanelHeight, 0f);

        // The tooltip is clamped horizontally so its background stays inside the panel. With a 400
        // panel half-width and a 100 background half-width, x stays within -300..300.
        localPosition.x = Mathf.Clamp(localPosition.x, -halfGUIPanelWidth + halfTooltipBackgroundWidth, halfGUIPanelWidth - halfTooltipBackgroundWidth);

        float localYPosition = (localPosition.y + _tooltipBackground.height);

        // If a tooltip placed above the click would cross the top edge, it flips below the click
        // point instead.
        bool isTooltipOutOfScreenY = localYPosition > halfGUIPanelHeight;

        if (isTooltipOutOfScreenY)
        {
            localPosition.y -= halfTooltipBackgroundHeight;
        }
        else
        {
            localPosition.y += halfTooltipBackgroundHeight;
        }

        _rootPanel.transform.localPosition = localPosition;
    }
}
