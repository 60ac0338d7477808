using Lorrorio.SabersEdge.Data;
using System;
using System.Collections.Generic;

namespace Lorrorio.SabersEdge.Services
{
    /// <summary>
    /// Purchases paid with the game's own currencies, and the currency conversions.
    /// </summary>
    public interface IGameCurrencyPurchaseService
    {
        void PurchaseLootPack(LootPack pack, LootPackOption option, bool free, Action<GameCurrencyPurchaseResult, RewardItem> onComplete);
        /// <summary>
        /// The int is the converted amount, -1 unless the result is Success.
        /// </summary>
        void GetDoubloonsCurrencyConversion(int doubloons, Action<CurrencyConversionResult, int> onComplete);
        void GetEnergyCurrencyConversion(int energy, Action<CurrencyConversionResult, int> onComplete);
        void ConvertDoubloonsCurrency(int doubloons, Action<CurrencyConversionResult> onComplete);
        void ConvertEnergyCurrency(int energy, Action<CurrencyConversionResult> onComplete);
        void PurchaseSkillUpgrade(Character character, string skillId, AbilityType abilityType, Action<GameCurrencyPurchaseResult> onComplete);
        void PurchaseGearUpgrade(Gear target, List<Gear> materials, Action<GameCurrencyPurchaseResult> onComplete);
        /// <summary>
        /// packQuantities maps XP pack ids to the number of each pack used.
        /// </summary>
        void PurchaseXpUpgrade(Dictionary<string, int> packQuantities, Character character, Action<GameCurrencyPurchaseResult> onComplete);
    }
}
