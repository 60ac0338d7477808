/*
 * Groups daily bounties under an id with a rank requirement, as an IComponent, and moves the group
 * across a Thrift protocol. The bounty list travels as a Thrift list of structs. Each element
 * reads or writes itself through DailyBountyData.Read or Write, so the nested bounties are carried
 * inside this struct. Id and the list are sent only when non-null and flagged, and RankRequirement
 * is sent always.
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
  public partial class DailyBountiesData : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private int _rankRequirement;
    /// <summary>
    /// Holds the bounties in stream order. It is null until set or read.
    /// </summary>
    private List<DailyBountyData> _dailyBounties;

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

    public int RankRequirement
    {
      get
      {
        return _rankRequirement;
      }
      set
      {
        __isset.rankRequirement = true;
        this._rankRequirement = value;
      }
    }

    public List<DailyBountyData> DailyBounties
    {
      get
      {
        return _dailyBounties;
      }
      set
      {
        __isset.dailyBounties = true;
        this._dailyBounties = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool id;
      public bool rankRequirement;
      public bool dailyBounties;
    }

    public DailyBountiesData() {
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
              RankRequirement = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            // A list field replaces any earlier list with a new one. Elements are created and read
            // one at a time, as many as the header's Count, so that count must match the elements
            // that follow.
            if (field.Type == TType.List) {
              {
                DailyBounties = new List<DailyBountyData>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  DailyBountyData _elem3;
                  _elem3 = new DailyBountyData();
                  // Each element consumes its own struct, up to and including that struct's Stop
                  // marker.
                  _elem3.Read(iprot);
                  DailyBounties.Add(_elem3);
                }
                iprot.ReadListEnd();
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
      TStruct struc = new TStruct("DailyBountiesData");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Id != null && __isset.id) {
        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      // No presence check here, so an unset requirement is written as 0.
      field.Name = "rankRequirement";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(RankRequirement);
      oprot.WriteFieldEnd();
      // An empty list still goes out as a list with count 0. Only a null or unflagged list is left
      // out.
      if (DailyBounties != null && __isset.dailyBounties) {
        field.Name = "dailyBounties";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          // The element type is declared as Struct, which matches how Read treats each element.
          oprot.WriteListBegin(new TList(TType.Struct, DailyBounties.Count));
          foreach (DailyBountyData _iter4 in DailyBounties)
          {
            _iter4.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("DailyBountiesData(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (__isset.rankRequirement) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RankRequirement: ");
        __sb.Append(RankRequirement);
      }
      if (DailyBounties != null && __isset.dailyBounties) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DailyBounties: ");
        // Appends the result of the list's own ToString; the elements' ToString is not called
        // here.
        __sb.Append(DailyBounties);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
