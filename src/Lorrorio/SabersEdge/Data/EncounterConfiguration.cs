/*
 * Describes an encounter's settings (an id, a default crew size, per-level reputation rewards, two
 * difficulty ratios and XenolithEncounterId) and moves them to and from a Thrift protocol. It also
 * keeps a run-time crew-size override that Read, Write and ToString never touch, so
 * MaxCharactersInFight may differ from what was loaded. Setters mark __isset flags, and Read
 * assigns through them. Write omits unset or null reference fields but always writes the int and
 * double ones.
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
  public partial class EncounterConfiguration : TAbstractBase, TBase, IComponent
  {
    /// <summary>
    /// Null means no override is active; a value here shadows DefaultMaxCharactersInFight until
    /// ResetForceMaxCharacters clears it.
    /// </summary>
    private int? _forcedMaxCharactersInFight;

    /// <summary>
    /// The crew size of a fight: the forced value while one is set, else DefaultMaxCharactersInFight.
    /// </summary>
    public int MaxCharactersInFight
    {
      // Example: with DefaultMaxCharactersInFight = 4 and no override this yields 4. After
      // SetForcedMaxCharactersInFight(2) it yields 2, and after ResetForceMaxCharacters it yields
      // 4 again. Reading data that changes the default does not clear an active override.
      get { return _forcedMaxCharactersInFight ?? DefaultMaxCharactersInFight; }
    }

    /// <summary>
    /// Overrides the crew size until ResetForceMaxCharacters (run time only, not part of the data).
    /// </summary>
    public void SetForcedMaxCharactersInFight(int maxCharactersInFight)
    {
      // No range check is made here, so zero or negative values pass straight through to
      // MaxCharactersInFight.
      _forcedMaxCharactersInFight = maxCharactersInFight;
    }

    public void ResetForceMaxCharacters()
    {
      _forcedMaxCharactersInFight = null;
    }

    private string _id;
    private int _defaultMaxCharactersInFight;
    private List<int> _reputationRewardForEncounterLevel;
    private double _mediumDifficultyStrengthRatio;
    private double _hardDifficultyStrengthRatio;
    private string _xenolithEncounterId;

    /// <summary>
    /// Presence flags for the six serialized fields; the override above has none.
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

    public int DefaultMaxCharactersInFight
    {
      get
      {
        return _defaultMaxCharactersInFight;
      }
      set
      {
        __isset.defaultMaxCharactersInFight = true;
        this._defaultMaxCharactersInFight = value;
      }
    }

    /// <summary>
    /// The list is stored and handed out by reference, so a caller that adds to it changes what
    /// Write will send.
    /// </summary>
    public List<int> ReputationRewardForEncounterLevel
    {
      get
      {
        return _reputationRewardForEncounterLevel;
      }
      set
      {
        __isset.reputationRewardForEncounterLevel = true;
        this._reputationRewardForEncounterLevel = value;
      }
    }

    public double MediumDifficultyStrengthRatio
    {
      get
      {
        return _mediumDifficultyStrengthRatio;
      }
      set
      {
        __isset.mediumDifficultyStrengthRatio = true;
        this._mediumDifficultyStrengthRatio = value;
      }
    }

    public double HardDifficultyStrengthRatio
    {
      get
      {
        return _hardDifficultyStrengthRatio;
      }
      set
      {
        __isset.hardDifficultyStrengthRatio = true;
        this._hardDifficultyStrengthRatio = value;
      }
    }

    public string XenolithEncounterId
    {
      get
      {
        return _xenolithEncounterId;
      }
      set
      {
        __isset.xenolithEncounterId = true;
        this._xenolithEncounterId = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool id;
      public bool defaultMaxCharactersInFight;
      public bool reputationRewardForEncounterLevel;
      public bool mediumDifficultyStrengthRatio;
      public bool hardDifficultyStrengthRatio;
      public bool xenolithEncounterId;
    }

    public EncounterConfiguration() {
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
            if (field.Type == TType.I32) {
              DefaultMaxCharactersInFight = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.List) {
              {
                // A fresh list replaces any earlier one, and items are appended in wire order, so
                // index 0 holds the first I32 read. A zero-count list still leaves an empty,
                // flagged list.
                ReputationRewardForEncounterLevel = new List<int>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  int _elem3;
                  _elem3 = iprot.ReadI32();
                  ReputationRewardForEncounterLevel.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Double) {
              MediumDifficultyStrengthRatio = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Double) {
              HardDifficultyStrengthRatio = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.String) {
              XenolithEncounterId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown field ids are skipped, so data with extra fields still loads.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("EncounterConfiguration");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Reference fields go out only when both flagged and non-null; a flagged null Id is left
      // out, and after a round trip its flag reads false.
      if (Id != null && __isset.id) {
        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      // Value-type fields are written unconditionally, so an unset DefaultMaxCharactersInFight is
      // sent as 0 and comes back as set.
      field.Name = "defaultMaxCharactersInFight";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(DefaultMaxCharactersInFight);
      oprot.WriteFieldEnd();
      if (ReputationRewardForEncounterLevel != null && __isset.reputationRewardForEncounterLevel) {
        field.Name = "reputationRewardForEncounterLevel";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          // The header carries the element count before the items. Changing the list during this
          // foreach throws rather than writing a mismatched count.
          oprot.WriteListBegin(new TList(TType.I32, ReputationRewardForEncounterLevel.Count));
          foreach (int _iter4 in ReputationRewardForEncounterLevel)
          {
            oprot.WriteI32(_iter4);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Both ratios are sent even when never assigned, as 0.0.
      field.Name = "mediumDifficultyStrengthRatio";
      field.Type = TType.Double;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(MediumDifficultyStrengthRatio);
      oprot.WriteFieldEnd();
      field.Name = "hardDifficultyStrengthRatio";
      field.Type = TType.Double;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(HardDifficultyStrengthRatio);
      oprot.WriteFieldEnd();
      if (XenolithEncounterId != null && __isset.xenolithEncounterId) {
        field.Name = "xenolithEncounterId";
        field.Type = TType.String;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(XenolithEncounterId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Fields appear in id order, and only when flagged (and non-null for references). Append on
    /// the list calls List&lt;int&gt;.ToString, so that entry shows the type name rather than the
    /// rewards.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("EncounterConfiguration(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (__isset.defaultMaxCharactersInFight) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DefaultMaxCharactersInFight: ");
        __sb.Append(DefaultMaxCharactersInFight);
      }
      if (ReputationRewardForEncounterLevel != null && __isset.reputationRewardForEncounterLevel) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ReputationRewardForEncounterLevel: ");
        __sb.Append(ReputationRewardForEncounterLevel);
      }
      if (__isset.mediumDifficultyStrengthRatio) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MediumDifficultyStrengthRatio: ");
        __sb.Append(MediumDifficultyStrengthRatio);
      }
      if (__isset.hardDifficultyStrengthRatio) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("HardDifficultyStrengthRatio: ");
        __sb.Append(HardDifficultyStrengthRatio);
      }
      if (XenolithEncounterId != null && __isset.xenolithEncounterId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("XenolithEncounterId: ");
        __sb.Append(XenolithEncounterId);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
