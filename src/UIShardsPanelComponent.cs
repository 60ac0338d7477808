/*
 * Writes a character's shard progress as "current/goal", or the localized maxed text for a crew
 * member at Unique rarity.
 */
using Lorrorio.Localization;
using Lorrorio.SabersEdge.Data;
using System;
using UnityEngine;

public class UIShardsPanelComponent : MonoBehaviour
{
    [SerializeField]private UILabel _shardQtyField;
    
    public void SetMax()
    {
        _shardQtyField.GetComponent<UILabel>().text = Localization.GetString("UI_Rarity_Maxed"); // "Maxed";
    }

    public void Set(int current, int goal)
    {
        _shardQtyField.GetComponent<UILabel>().text = String.Format("{0}/{1}", current, goal);
    }

    public void Set(Character c)
    {
        if (c.InCrew && c.Rarity == RarityLevel.Unique)
        {
            SetMax();
        }
        else
        {
            Set(c.Shards, c.ShardsForNextUpgrade());
        }
    }

    public void SetWithSubstractedUnlockCosts(Character c)
    {
        if (c.InCrew && c.Rarity == RarityLevel.Unique)
        {
            SetMax();
        }
        else
        {
            // Shows the shards left after paying the unlock cost; 25 shards with an unlock cost of
            // 20 shows 5 against the next goal.
            Set(c.Shards - c.CharacterUpgradeRequirements.Unlock, c.ShardsForNextUpgrade());
        }
    }
}
