/*
 * A Thrift-serializable record of the AI settings: an id, default weights per ability type, and
 * the id of the difficulty used in multiplayer. Read walks the incoming fields by ID and assigns
 * each through its property, so the matching Isset flag goes up. Write and ToString emit only
 * fields that are both flagged and non-null. MultiplayerDifficulty turns its id into a component
 * on first access and caches it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public partial class AIConfiguration : TAbstractBase, TBase, IComponent
  {
    private AIDifficulty _multiplayerDifficulty;

    /// <summary>
    /// The difficulty of the enemies of a multiplayer encounter.
    /// </summary>
    public AIDifficulty MultiplayerDifficulty
    {
      // The first non-null lookup is cached. Changing MultiplayerDifficultyId afterwards does not
      // clear the cache. A null result is looked up again on the next access.
      get { return _multiplayerDifficulty ?? (_multiplayerDifficulty = PartialHelper.GetComponent<AIDifficulty>(MultiplayerDifficultyId)); }
    }

    private string _id;
    /// <summary>
    /// AIPlayer.GetActionModifier falls back to these weights when the encounter's enemy gives none
    /// for an ability type. A type missing here too counts as 1.0.
    /// </summary>
    private Dictionary<AbilityType, double> _defaultActionModifiers;
    private string _multiplayerDifficultyId;

    /// <summary>
    /// Flags which fields were assigned, whether through a setter or Read. Assigning null still
    /// raises the flag, but Write and ToString also require a non-null value.
    /// </summary>
    public Isset __isset;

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

    public Dictionary<AbilityType, double> DefaultActionModifiers
    {
      get
      {
        return _defaultActionModifiers;
      }
      set
      {
        __isset.defaultActionModifiers = true;
        this._defaultActionModifiers = value;
      }
    }

    public string MultiplayerDifficultyId
    {
      get
      {
        return _multiplayerDifficultyId;
      }
      set
      {
        __isset.multiplayerDifficultyId = true;
        this._multiplayerDifficultyId = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool id;
      public bool defaultActionModifiers;
      public bool multiplayerDifficultyId;
    }

    public AIConfiguration() {
    }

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
        // Fields are matched by ID. An unknown ID, or a known ID arriving with another wire type,
        // is skipped, so data carrying extra fields still reads.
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
            if (field.Type == TType.Map) {
              {
                // Replaces any earlier dictionary. If a key repeats in the stream, the last value
                // read wins.
                DefaultActionModifiers = new Dictionary<AbilityType, double>();
                TMap _map1 = iprot.ReadMapBegin();
                for( int _i2 = 0; _i2 < _map1.Count; ++_i2)
                {
                  AbilityType _key3;
                  double _val4;
                  // The Int32 is cast without a range check, so a number that AbilityType does not
                  // name is kept as it is.
                  _key3 = (AbilityType)iprot.ReadI32();
                  _val4 = iprot.ReadDouble();
                  DefaultActionModifiers[_key3] = _val4;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              MultiplayerDifficultyId = iprot.ReadString();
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

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("AIConfiguration");
      oprot.WriteStructBegin(struc);
      // A single TField is reused for every field written; its name, type and ID are set again
      // before each write.
      TField field = new TField();
      if (Id != null && __isset.id) {
        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      if (DefaultActionModifiers != null && __isset.defaultActionModifiers) {
        field.Name = "defaultActionModifiers";
        field.Type = TType.Map;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          // Keys go out as I32 and values as Double, matching the casts and reads in Read.
          oprot.WriteMapBegin(new TMap(TType.I32, TType.Double, DefaultActionModifiers.Count));
          foreach (AbilityType _iter5 in DefaultActionModifiers.Keys)
          {
            oprot.WriteI32((int)_iter5);
            oprot.WriteDouble(DefaultActionModifiers[_iter5]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (MultiplayerDifficultyId != null && __isset.multiplayerDifficultyId) {
        field.Name = "multiplayerDifficultyId";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(MultiplayerDifficultyId);
        oprot.WriteFieldEnd();
      }
      // The Stop field is what ends Read's loop on the other side.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      // Set fields are joined with ", ". For example, with only Id set to "x" the result is
      // "AIConfiguration(Id: x)". The dictionary is appended through its own ToString, which gives
      // its type name rather than its entries.
      StringBuilder __sb = new StringBuilder("AIConfiguration(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (DefaultActionModifiers != null && __isset.defaultActionModifiers) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DefaultActionModifiers: ");
        __sb.Append(DefaultActionModifiers);
      }
      if (MultiplayerDifficultyId != null && __isset.multiplayerDifficultyId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MultiplayerDifficultyId: ");
        __sb.Append(MultiplayerDifficultyId);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
