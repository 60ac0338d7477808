/*
 * Converts up to Quantity tiles on the acting character's grid from source ability types to one
 * destination type. Each hook picks the source list and the destination from the flags and the
 * event's ability type. BoardSwap then starts a coroutine that waits for the grid to settle,
 * visits every slot in shuffled order and starts an animated replacement for each match, playing
 * one sound if anything changed. All hooks act on the grid of infos.Character rather than on the
 * target argument. The configuration goes through a Thrift TProtocol, with each setter marking its
 * flag in __isset.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using System.Linq;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using Lorrorio.Core;

namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// OnSkill, OnAttack and OnDefend pass the event's AbilityType to the selectors; every other hook
  /// reaches DefaultBehavior, which passes AbilityType.None.
  /// </summary>
  [System.Serializable] 
  public class SkillEffectTypeBoardSwap : Lorrorio.SabersEdge.Data.SkillEffectTypeBase, TAbstractBase, TBase, IComponent, ISkillEffectType
{
    private string _id;
    private string _descLocKey;
    private bool _useRandomTypeButAttackTypeAsSource;
    /// <summary>
    /// Candidate types for the tiles to replace. Returned as is, unless
    /// UseRandomTypeButAttackTypeAsSource narrows it to one random entry.
    /// </summary>
    private List<AbilityType> _sourceTilesTypes;
    private bool _useAttackAbilityTypeAsDestination;
    private AbilityType _destinationTilesType;
    private int _quantity;

    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool id;
      public bool descLocKey;
      public bool useRandomTypeButAttackTypeAsSource;
      public bool sourceTilesTypes;
      public bool useAttackAbilityTypeAsDestination;
      public bool destinationTilesType;
      public bool quantity;
    }

    #region Skill methods

    /// <summary>
    /// The event's ability type can remove one candidate from the sources and can replace the
    /// configured destination; see GetSourceTypes and GetDestinationType.
    /// </summary>
    public override void OnSkill(Lorrorio.SabersEdge.Skills.SkillInfos infos, CharacterComponent target)
    {
      List<AbilityType> sourceTypes = GetSourceTypes(infos.AbilityType);
      AbilityType destinationType = GetDestinationType(infos.AbilityType);

      BoardSwap(infos, sourceTypes, destinationType, Quantity);
    }

    public override void OnAttack(Lorrorio.SabersEdge.Skills.AttackInfos infos, CharacterComponent target)
    {
      List<AbilityType> sourceTypes = GetSourceTypes(infos.AbilityType);
      AbilityType destinationType = GetDestinationType(infos.AbilityType);

      BoardSwap(infos, sourceTypes, destinationType, Quantity);
    }

    public override void OnDefend(Lorrorio.SabersEdge.Skills.DefendInfos infos, CharacterComponent target)
    {
      List<AbilityType> sourceTypes = GetSourceTypes(infos.AbilityType);
      AbilityType destinationType = GetDestinationType(infos.AbilityType);

      BoardSwap(infos, sourceTypes, destinationType, Quantity);
    }

    /// <summary>
    /// Used for every event that has no override of its own. With None as the attack type, the
    /// random source choice excludes only entries equal to None, and the destination is always
    /// DestinationTilesType.
    /// </summary>
    protected override void DefaultBehavior(Lorrorio.SabersEdge.Skills.BaseSkillInfos infos, CharacterComponent target)
    {
      List<AbilityType> sourceTypes = GetSourceTypes(AbilityType.None);
      AbilityType destinationType = GetDestinationType(AbilityType.None);

      BoardSwap(infos, sourceTypes, destinationType, Quantity);
    }

    /// <summary>
    /// Without the random flag, this returns the SourceTilesTypes list itself, not a copy. With the
    /// flag, entries equal to attackType are filtered out, the rest are shuffled, and all but the
    /// first are dropped. For example, sources A, B, C with attack type B leave A or C as a
    /// single-entry list.
    /// </summary>
    List<AbilityType> GetSourceTypes(AbilityType attackType)
    {
      List<AbilityType> result = SourceTilesTypes;

      if (UseRandomTypeButAttackTypeAsSource)
      {
        result = SourceTilesTypes.Where((s) => s != attackType).ToList();
        result.Shuffle();
        // Removes everything after index 0, leaving one random type.
        result.RemoveRange(1, result.Count - 1);
      }

      return result;
    }

    /// <summary>
    /// The event's type wins only when UseAttackAbilityTypeAsDestination is set and the type is not
    /// None; otherwise DestinationTilesType is used. So with the flag set, an attack of type B
    /// turns tiles into B.
    /// </summary>
    AbilityType GetDestinationType(AbilityType attackType)
    {
      AbilityType result = DestinationTilesType;

      if (UseAttackAbilityTypeAsDestination && attackType != AbilityType.None)
        result = attackType;

      return result;
    }

    /// <summary>
    /// Returns without effect when quantity is zero or negative, or when there is no character or
    /// no grid face. Otherwise the swap runs later in WaitForGridAndSwap, handed to a new Task, so
    /// this method returns before any tile changes.
    /// </summary>
    private void BoardSwap(Lorrorio.SabersEdge.Skills.BaseSkillInfos infos, List<AbilityType> originalTypes, AbilityType destinationType, int quantity)
    {
      if (quantity <= 0 || infos.Character == null || infos.Character.GridFace == null) {
        return;
      }
      new Task(WaitForGridAndSwap(infos, originalTypes, destinationType, quantity), true);
    }

    private IEnumerator WaitForGridAndSwap(Lorrorio.SabersEdge.Skills.BaseSkillInfos infos, List<AbilityType> originalTypes, AbilityType destinationType, int quantity)
    {
      // The destination TileType is the first entry in the character's tile distribution whose
      // ability type matches. It is looked up once, before waiting.
      TileWeight destTile = infos.Character.Character.OffensiveSkills.TileDistribution.FirstOrDefault((t) => t.Type.AbilityType == destinationType);

      // Yields null on each pass until the grid manager is Idle or Disabled, so tiles are not
      // replaced while the grid is in any other state.
      while(infos.StageManager.GridManager.GridState != GridState.Idle && infos.StageManager.GridManager.GridState != GridState.Disabled) {
        yield return null;
      }
      // If the grid face is swapping once the wait ends, the whole effect is dropped: no text, no
      // replacement and no sound.
      if (infos.Character.GridFace.IsSwapping()) {
        yield break;
      }

      // Shown before any slot is checked, so it appears even when no tile matches.
      ShowSkillActionText(infos.Character, true);
      List<SlotComponent> randomSlots = new List<SlotComponent>();
      // Collects every slot of the jagged SlotComponents array; shuffling afterwards makes the
      // pick order random.
      for (int x = 0; x < infos.Character.GridFace.SlotComponents.Length; x++) {
        for (int y = 0; y < infos.Character.GridFace.SlotComponents[x].Length; y++) {
          randomSlots.Add(infos.Character.GridFace.SlotComponents[x][y]);
        }
      }
      randomSlots.Shuffle();

      TileType destinationTileType = destTile.Type;
      int swapCount = 0;

      // A slot qualifies when it holds a tile whose type is in the source list and differs from
      // the destination, so tiles already of that type are never counted. With quantity 2 and five
      // qualifying slots, the first two in shuffled order are replaced and the loop stops; with
      // one qualifying slot, only that one is replaced.
      foreach (SlotComponent randomSlot in randomSlots) {
        if (!randomSlot.IsEmpty && originalTypes.Contains(randomSlot.Tile.TileType.AbilityType) && 
          randomSlot.Tile.TileType.AbilityType != destinationType) {
          // Each replacement runs in its own Task, so the loop moves on without waiting for the
          // animation.
          new Task(SkillHelper.ConsumeAndReplaceAnimated(infos.Character, randomSlot, destinationTileType), true);

          // The swap is counted before the comparison, so the loop stops right after the
          // quantity-th replacement.
          if (++swapCount >= quantity) {
            break;
          }
        }
      }

      // One sound plays for the whole batch, and only when at least one tile was replaced. The
      // last argument concatenates to "Tile_Consume_01".
      if (swapCount > 0) {
        Lorrorio.SabersEdge.Events.SFXEvent sfx = new Lorrorio.SabersEdge.Events.SFXEvent(Lorrorio.SabersEdge.Events.SFXEventType.SFXNormalSound, "Tile_Consume", null,0.5f, null, 0f,"Tile_Consume_0" + 1);
        sfx.SendSFXEvent();
      }
    }

    #endregion

    /// <summary>
    /// {0} gets Quantity and {1} gets the targeting text. The level is not used, so every level
    /// reads the same. A null DescLocKey gives an empty string.
    /// </summary>
    public override string GetDescription(string localizedTargeting, int level)
    {
      if (DescLocKey == null) {
        return string.Empty;
      }

      return string.Format(Lorrorio.Localization.Localization.GetString(DescLocKey), Quantity, localizedTargeting);
    }

    /// <summary>
    /// Since the text does not depend on level, this returns the description at toLevel rather than
    /// a difference.
    /// </summary>
    public override string GetLevelDiffDescription(string localizedTargeting, int fromLevel, int toLevel)
    {
      return GetDescription(localizedTargeting, toLevel);
    }

    /// <summary>
    /// Every setter below sets its __isset flag before storing, so assigning null or false still
    /// counts as set.
    /// </summary>
    public string Id
    {
      get
      {
        return _id;
      }
      set
      {
        __isset.id = true;
        this._id = value;
      }
    }

    public string DescLocKey
    {
      get
      {
        return _descLocKey;
      }
      set
      {
        __isset.descLocKey = true;
        this._descLocKey = value;
      }
    }

    public bool UseRandomTypeButAttackTypeAsSource
    {
      get
      {
        return _useRandomTypeButAttackTypeAsSource;
      }
      set
      {
        __isset.useRandomTypeButAttackTypeAsSource = true;
        this._useRandomTypeButAttackTypeAsSource = value;
      }
    }

    public List<AbilityType> SourceTilesTypes
    {
      get
      {
        return _sourceTilesTypes;
      }
      set
      {
        __isset.sourceTilesTypes = true;
        this._sourceTilesTypes = value;
      }
    }

    public bool UseAttackAbilityTypeAsDestination
    {
      get
      {
        return _useAttackAbilityTypeAsDestination;
      }
      set
      {
        __isset.useAttackAbilityTypeAsDestination = true;
        this._useAttackAbilityTypeAsDestination = value;
      }
    }

    public AbilityType DestinationTilesType
    {
      get
      {
        return _destinationTilesType;
      }
      set
      {
        __isset.destinationTilesType = true;
        this._destinationTilesType = value;
      }
    }

    public int Quantity
    {
      get
      {
        return _quantity;
      }
      set
      {
        __isset.quantity = true;
        this._quantity = value;
      }
    }

    /// <summary>
    /// Fields are matched by ID in whatever order they arrive; the cases follow the declaration
    /// order, not ID order. Mismatched types and unknown IDs are skipped, and missing fields keep
    /// their current values.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.String) {
              Id = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              DescLocKey = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Bool) {
              UseRandomTypeButAttackTypeAsSource = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.List) {
              {
                // A fresh list replaces any earlier one. Each element is an I32 cast straight to
                // AbilityType, as field 4 is.
                SourceTilesTypes = new List<AbilityType>();
                TList _list25 = iprot.ReadListBegin();
                for( int _i26 = 0; _i26 < _list25.Count; ++_i26)
                {
                  AbilityType _elem27 = (AbilityType)0;
                  _elem27 = (AbilityType)iprot.ReadI32();
                  SourceTilesTypes.Add(_elem27);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Bool) {
              UseAttackAbilityTypeAsDestination = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              DestinationTilesType = (AbilityType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              Quantity = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes fields in ID order, 1 to 7. Id, DescLocKey and the source list are written only when
    /// non-null; the destination, the quantity and both flags are always written.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("SkillEffectTypeBoardSwap");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Id != null) {
        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      if (DescLocKey != null) {
        field.Name = "descLocKey";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(DescLocKey);
        oprot.WriteFieldEnd();
      }
      if (SourceTilesTypes != null) {
        field.Name = "sourceTilesTypes";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I32, SourceTilesTypes.Count));
          foreach (AbilityType _iter28 in SourceTilesTypes)
          {
            oprot.WriteI32((int)_iter28);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      field.Name = "destinationTilesType";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)DestinationTilesType);
      oprot.WriteFieldEnd();
      field.Name = "quantity";
      field.Type = TType.I32;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Quantity);
      oprot.WriteFieldEnd();
      field.Name = "useAttackAbilityTypeAsDestination";
      field.Type = TType.Bool;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(UseAttackAbilityTypeAsDestination);
      oprot.WriteFieldEnd();
      field.Name = "useRandomTypeButAttackTypeAsSource";
      field.Type = TType.Bool;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(UseRandomTypeButAttackTypeAsSource);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Prints in property order, so field 7 appears before field 3. Reference fields need both a
    /// non-null value and their isset flag; the others need only the flag.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("SkillEffectTypeBoardSwap(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (DescLocKey != null && __isset.descLocKey) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DescLocKey: ");
        __sb.Append(DescLocKey);
      }
      if (__isset.useRandomTypeButAttackTypeAsSource) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UseRandomTypeButAttackTypeAsSource: ");
        __sb.Append(UseRandomTypeButAttackTypeAsSource);
      }
      if (SourceTilesTypes != null && __isset.sourceTilesTypes) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SourceTilesTypes: ");
        __sb.Append(SourceTilesTypes);
      }
      if (__isset.useAttackAbilityTypeAsDestination) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UseAttackAbilityTypeAsDestination: ");
        __sb.Append(UseAttackAbilityTypeAsDestination);
      }
      if (__isset.destinationTilesType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DestinationTilesType: ");
        __sb.Append(DestinationTilesType);
      }
      if (__isset.quantity) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Quantity: ");
        __sb.Append(Quantity);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

    /// <summary>
    /// Forwards to the base SkillName, so interface access and class access share one value.
    /// </summary>
    string ISkillEffectType.SkillName
    {
      get
      {
        return SkillName;
      }
      set
      {
        SkillName = value;
      }
    }

  }

}
