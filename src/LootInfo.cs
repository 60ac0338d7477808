    /// <summary>
    /// Base for loot entries; subclasses report their kind through LootInfoType.
    /// </summary>
    public abstract class LootInfo
    {
        public abstract LootInfoType LootInfoType { get; }
    }
