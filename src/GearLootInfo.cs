  /*
   * Loot entry wrapping a single Gear item, fixed at construction and tagged as Gear loot.
   */
  using Lorrorio.SabersEdge.Data;

  public class GearLootInfo : LootInfo
    {
        Gear _gear;

        public GearLootInfo(Gear gear)
        {
            _gear = gear;
        }

        public override LootInfoType LootInfoType { get { return LootInfoType.Gear; } }
        public Gear Gear { get { return _gear; } }
    }
