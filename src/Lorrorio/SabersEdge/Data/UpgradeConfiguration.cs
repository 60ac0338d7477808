/*
 * Holds upgrade settings that travel through Thrift: an id, five per-rarity upgrade costs, and a
 * map from rarity to the upgrade points a gear needs. Every setter raises the matching __isset
 * flag, and Read assigns through those setters, so each field it decodes counts as set. Write
 * treats fields unevenly: the id and the map go out only when set and non-null, while the five
 * costs are always written, so unset costs travel as 0. GetXpRequiredForUpgradingGear reads the
 * map and falls back to 0.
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
  public partial class UpgradeConfiguration : TAbstractBase, TBase, IComponent
  {
    /// <summary>
    /// The upgrade points a gear of the given rarity needs; 0 for a rarity not configured.
    /// </summary>
    public int GetXpRequiredForUpgradingGear(RarityLevel rarity)
    {
      int xp;
      // The map is null until field 7 is read or the property is assigned. Both a missing map and
      // a missing rarity yield 0, so a caller cannot tell a configured 0 from an unconfigured
      // rarity.
      if (XpRequiredForUpgradingGear != null && XpRequiredForUpgradingGear.TryGetValue(rarity, out xp))
      {
        return xp;
      }
      return 0;
    }

    private string _id;
    private int _commonUpgradeCost;
    private int _uncommonUpgradeCost;
    private int _rareUpgradeCost;
    private int _epicUpgradeCost;
    private int _legendaryUpgradeCost;
    private Dictionary<RarityLevel, int> _xpRequiredForUpgradingGear;

    /// <summary>
    /// Holds one flag per field, raised by the setters and read by Write and ToString. This class
    /// never clears a flag.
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

    public int CommonUpgradeCost
    {
      get
      {
        return _commonUpgradeCost;
      }
      set
      {
        __isset.commonUpgradeCost = true;
        this._commonUpgradeCost = value;
      }
    }

    public int UncommonUpgradeCost
    {
      get
      {
        return _uncommonUpgradeCost;
      }
      set
      {
        __isset.uncommonUpgradeCost = true;
        this._uncommonUpgradeCost = value;
      }
    }

    public int RareUpgradeCost
    {
      get
      {
        return _rareUpgradeCost;
      }
      set
      {
        __isset.rareUpgradeCost = true;
        this._rareUpgradeCost = value;
      }
    }

    public int EpicUpgradeCost
    {
      get
      {
        return _epicUpgradeCost;
      }
      set
      {
        __isset.epicUpgradeCost = true;
        this._epicUpgradeCost = value;
      }
    }

    public int LegendaryUpgradeCost
    {
      get
      {
        return _legendaryUpgradeCost;
      }
      set
      {
        __isset.legendaryUpgradeCost = true;
        this._legendaryUpgradeCost = value;
      }
    }

    public Dictionary<RarityLevel, int> XpRequiredForUpgradingGear
    {
      get
      {
        return _xpRequiredForUpgradingGear;
      }
      set
      {
        __isset.xpRequiredForUpgradingGear = true;
        this._xpRequiredForUpgradingGear = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool id;
      public bool commonUpgradeCost;
      public bool uncommonUpgradeCost;
      public bool rareUpgradeCost;
      public bool epicUpgradeCost;
      public bool legendaryUpgradeCost;
      public bool xpRequiredForUpgradingGear;
    }

    public UpgradeConfiguration() {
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
        // Ids 1 to 7 pair with the ids Write uses. A field whose wire type differs from the
        // expected one, or whose id is not listed, is skipped so the rest of the struct is still
        // read.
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
              CommonUpgradeCost = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              UncommonUpgradeCost = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              RareUpgradeCost = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              EpicUpgradeCost = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32) {
              LegendaryUpgradeCost = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Map) {
              {
                // A fresh dictionary replaces any earlier map, so reading into a reused object
                // does not merge in old entries.
                XpRequiredForUpgradingGear = new Dictionary<RarityLevel, int>();
                TMap _map1 = iprot.ReadMapBegin();
                for( int _i2 = 0; _i2 < _map1.Count; ++_i2)
                {
                  RarityLevel _key3;
                  int _val4;
                  // Any 32-bit value is accepted as a RarityLevel, since a C# enum cast does not
                  // check that the value is defined.
                  _key3 = (RarityLevel)iprot.ReadI32();
                  _val4 = iprot.ReadI32();
                  // Indexer assignment, rather than Add, lets a repeated key overwrite instead of
                  // throwing. For example, a map carrying the same rarity with 10 and then 20
                  // leaves 20.
                  XpRequiredForUpgradingGear[_key3] = _val4;
                }
                iprot.ReadMapEnd();
              }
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
      TStruct struc = new TStruct("UpgradeConfiguration");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // The id is optional on the wire. When it is null or unset, no field 1 is written, and a
      // reader leaves its own id null.
      if (Id != null && __isset.id) {
        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      // The costs are written with no __isset check. A new object written and read back yields
      // CommonUpgradeCost 0 with its flag now true, though it was never set.
      field.Name = "commonUpgradeCost";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(CommonUpgradeCost);
      oprot.WriteFieldEnd();
      field.Name = "uncommonUpgradeCost";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(UncommonUpgradeCost);
      oprot.WriteFieldEnd();
      field.Name = "rareUpgradeCost";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(RareUpgradeCost);
      oprot.WriteFieldEnd();
      field.Name = "epicUpgradeCost";
      field.Type = TType.I32;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(EpicUpgradeCost);
      oprot.WriteFieldEnd();
      field.Name = "legendaryUpgradeCost";
      field.Type = TType.I32;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(LegendaryUpgradeCost);
      oprot.WriteFieldEnd();
      if (XpRequiredForUpgradingGear != null && __isset.xpRequiredForUpgradingGear) {
        field.Name = "xpRequiredForUpgradingGear";
        field.Type = TType.Map;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        {
          // The header's count comes from the dictionary. Each key is then written as its int
          // value followed by its points, matching the pair order Read expects.
          oprot.WriteMapBegin(new TMap(TType.I32, TType.I32, XpRequiredForUpgradingGear.Count));
          foreach (RarityLevel _iter5 in XpRequiredForUpgradingGear.Keys)
          {
            oprot.WriteI32((int)_iter5);
            oprot.WriteI32(XpRequiredForUpgradingGear[_iter5]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // The stop marker ends the field list, and Read's loop on the other side relies on it to
      // terminate.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("UpgradeConfiguration(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      // Unlike Write, ToString shows a cost only when its flag is set. An unset cost is therefore
      // omitted here even though Write sends it as 0.
      if (__isset.commonUpgradeCost) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CommonUpgradeCost: ");
        __sb.Append(CommonUpgradeCost);
      }
      if (__isset.uncommonUpgradeCost) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UncommonUpgradeCost: ");
        __sb.Append(UncommonUpgradeCost);
      }
      if (__isset.rareUpgradeCost) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RareUpgradeCost: ");
        __sb.Append(RareUpgradeCost);
      }
      if (__isset.epicUpgradeCost) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EpicUpgradeCost: ");
        __sb.Append(EpicUpgradeCost);
      }
      if (__isset.legendaryUpgradeCost) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LegendaryUpgradeCost: ");
        __sb.Append(LegendaryUpgradeCost);
      }
      if (XpRequiredForUpgradingGear != null && __isset.xpRequiredForUpgradingGear) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("XpRequiredForUpgradingGear: ");
        // StringBuilder.Append on a Dictionary uses its inherited ToString, which gives the type
        // name rather than the entries.
        __sb.Append(XpRequiredForUpgradingGear);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
