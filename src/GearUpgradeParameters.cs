/*
 * Static helpers that compute gear upgrade values, mostly from the game's upgrade configuration.
 */
using System;
using Lorrorio.SabersEdge.Data;
using System.Collections.Generic;
using System.Linq;
using Lorrorio.SabersEdge.Services;

public static class GearUpgradeParameters
{
    public static int GetUpgradePointsBoost(IEnumerable<Gear> sourceGears, Gear targetGear)
    {
        // The boost equals the number of source gears; for example, three source gears give 3.
        return sourceGears.Count();
    }

    public static int GetUpgradeCost(Gear targetGear, List<Gear> sourceGears)
    {
        UpgradeConfiguration upgradeConfig = DataManager.Instance.GameConfiguration.UpgradeConfiguration;

        // The cost depends only on the target's rarity, read from the upgrade configuration; any
        // rarity outside the five listed costs 0.
        switch(targetGear.RarityLevel)
        {
            case RarityLevel.Common:
                return upgradeConfig.CommonUpgradeCost;
            
            case RarityLevel.Uncommon:
                return upgradeConfig.UncommonUpgradeCost;
            
            case RarityLevel.Rare:
                return upgradeConfig.RareUpgradeCost;
            
            case RarityLevel.Epic:
                return upgradeConfig.EpicUpgradeCost;
            
            case RarityLevel.Legendary:
                return upgradeConfig.LegendaryUpgradeCost;

            default:
                return 0;
        }
    }

    public static int GetUpgradePointsRequired(Gear targetGear)
    {
        // Reads the upgrade configuration straight from the IDataService instead of DataManager,
        // and lets it compute the XP needed for the target's rarity.
        UpgradeConfiguration upgradeConfiguration = ServiceLocator.Get<IDataService>().GameConfiguration.UpgradeConfiguration;
        return upgradeConfiguration.GetXpRequiredForUpgradingGear(targetGear.RarityLevel);
    }
}
