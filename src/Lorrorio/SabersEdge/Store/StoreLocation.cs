namespace Lorrorio.SabersEdge.Store
{
    /// <summary>
    /// Where in the game currency or items were bought, spent or earned (for tracking).
    /// </summary>
    public enum StoreLocation
    {
        CurrencyBarStore,
        CurrencyConverter,
        LootPack,
        WorldBanner,
        MessageBox,
        DailyReward,
        DailyBounty,
        ClaimReward,
        EncounterReward,
        SpecialTiles,
        ReputationLevel,
        CharacterSkill,
        SkillUpgrade,
        XpUpgrade,
        GearSet,
        DebugCommand
    }
}
