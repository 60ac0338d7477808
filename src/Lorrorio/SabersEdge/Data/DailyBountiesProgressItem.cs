/*
 * Holds progress state for daily bounties. It has the id of the DailyBountiesData it follows, a
 * map from string keys to DailyBountyStateItem values, and a start date stored as a double. Read
 * and Write move it over a Thrift protocol. The map is carried as string keys paired with struct
 * values, and each state item reads and writes itself. The id and the map are sent only when
 * non-null and flagged, and StartDate is sent always.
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
  public partial class DailyBountiesProgressItem : TAbstractBase, TBase
  {
    /// <summary>
    /// Meant to match the Id of a DailyBountiesData. Nothing here checks that such data exists.
    /// </summary>
    private string _dailyBountiesDataId;
    private Dictionary<string, DailyBountyStateItem> _dailyBountyProgressions;
    private double _startDate;

    public Isset __isset;

    public string DailyBountiesDataId
    {
      get
      {
        return _dailyBountiesDataId;
      }
      set
      {
        __isset.dailyBountiesDataId = true;
        this._dailyBountiesDataId = value;
      }
    }

    public Dictionary<string, DailyBountyStateItem> DailyBountyProgressions
    {
      get
      {
        return _dailyBountyProgressions;
      }
      set
      {
        __isset.dailyBountyProgressions = true;
        this._dailyBountyProgressions = value;
      }
    }

    public double StartDate
    {
      get
      {
        return _startDate;
      }
      set
      {
        __isset.startDate = true;
        this._startDate = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool dailyBountiesDataId;
      public bool dailyBountyProgressions;
      public bool startDate;
    }

    public DailyBountiesProgressItem() {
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
              DailyBountiesDataId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            // A map field starts a fresh Dictionary. For each of the header's Count entries it
            // reads a string key and then a state item struct.
            if (field.Type == TType.Map) {
              {
                DailyBountyProgressions = new Dictionary<string, DailyBountyStateItem>();
                TMap _map1 = iprot.ReadMapBegin();
                for( int _i2 = 0; _i2 < _map1.Count; ++_i2)
                {
                  string _key3;
                  DailyBountyStateItem _val4;
                  _key3 = iprot.ReadString();
                  _val4 = new DailyBountyStateItem();
                  _val4.Read(iprot);
                  // Indexer assignment means a key repeated in the stream keeps the last value,
                  // where Add would throw.
                  DailyBountyProgressions[_key3] = _val4;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Double) {
              StartDate = iprot.ReadDouble();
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
      TStruct struc = new TStruct("DailyBountiesProgressItem");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (DailyBountiesDataId != null && __isset.dailyBountiesDataId) {
        field.Name = "dailyBountiesDataId";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(DailyBountiesDataId);
        oprot.WriteFieldEnd();
      }
      // Entries go out in the Dictionary's enumeration order, each key followed by its value
      // struct. The header declares String keys and Struct values to match what Read expects.
      if (DailyBountyProgressions != null && __isset.dailyBountyProgressions) {
        field.Name = "dailyBountyProgressions";
        field.Type = TType.Map;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, DailyBountyProgressions.Count));
          foreach (string _iter5 in DailyBountyProgressions.Keys)
          {
            oprot.WriteString(_iter5);
            // Every value in the map must be non-null, because Write is called on it directly.
            DailyBountyProgressions[_iter5].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // StartDate has no presence check, so when unset it is written as 0.0.
      field.Name = "startDate";
      field.Type = TType.Double;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(StartDate);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// The map is appended through its own ToString, and StartDate is shown only when flagged.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("DailyBountiesProgressItem(");
      bool __first = true;
      if (DailyBountiesDataId != null && __isset.dailyBountiesDataId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DailyBountiesDataId: ");
        __sb.Append(DailyBountiesDataId);
      }
      if (DailyBountyProgressions != null && __isset.dailyBountyProgressions) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DailyBountyProgressions: ");
        __sb.Append(DailyBountyProgressions);
      }
      if (__isset.startDate) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("StartDate: ");
        __sb.Append(StartDate);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
