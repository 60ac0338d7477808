/*
 * Fills a gear panel's rarity and name displays from a Gear. RefreshSelectedGearStats looks up the
 * rarity configuration for the gear's rarity level and uses it to colour the rarity text gradient
 * and the rarity background. It also sets localization keys for the rarity and name labels and
 * re-localizes them.
 */
using UnityEngine;
using Lorrorio.SabersEdge.Data;
using Lorrorio.Localization;

public class GearStatsComponent : MonoBehaviour
{
    public UISprite TooltipBackground;

    public UILocalize RarityLabel;

    public UISprite RarityBG;

    public UILocalize NameLabelLoc;

    public UILabel LevelLabel;

    [SerializeField]
    private UIStatHighlightLabel _meleeLabel;

    [SerializeField]
    private UIStatHighlightLabel _rangeLabel;

    [SerializeField]
    private UIStatHighlightLabel _defenceLabel;

    [SerializeField]
    private UIStatHighlightLabel _specialLabel;
    
    [SerializeField]
    private UIStatHighlightLabel _healthLabel;

    private UILabel _rarityLabel;

    public void RefreshSelectedGearStats(Gear gear, CombatStats statsBefore)
    {
        // Caches the UILabel on the same object as RarityLabel on the first call, so later
        // refreshes skip GetComponent.
        if (_rarityLabel == null)
        {
            _rarityLabel = RarityLabel.GetComponent<UILabel>();
        }

        RarityLevelConfiguration rarityConfiguration;
        
        rarityConfiguration = RarityLevelConfiguration.GetGearRarityConfiguration(gear.RarityLevel);
        
        // The key must be assigned before Localize, or the label would keep showing the previous
        // gear's rarity text.
        RarityLabel.key = gear.GetLocalizedRarity();
        RarityLabel.Localize();
        _rarityLabel.gradientTop = rarityConfiguration.TextGradientColorTop;
        _rarityLabel.gradientBottom = rarityConfiguration.TextGradientColorBottom;
        
        RarityBG.color = rarityConfiguration.FrameColor;

        NameLabelLoc.key = gear.GearNameLoc;
        NameLabelLoc.Localize();
    }
}
