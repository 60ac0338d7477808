/*
 * Describes an entry identified by Id that carries a list of reward ids and resolves them to
 * Reward objects on demand. Read and the setters store the raw ids and raise the matching isset
 * flags. Write emits each field only when it is non-null and flagged, so an unassigned field is
 * absent from the output rather than sent empty. Rewards turns RewardIds into objects through
 * PartialHelper.GetList the first time it is read and keeps that result.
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
  public partial class Subscription : TAbstractBase, TBase, IComponent
  {
    private List<Reward> _rewards;

    public List<Reward> Rewards
    {
      // The ?? keeps the first non-null lookup result. A null result is looked up again on the
      // next read, and a kept list is not rebuilt if RewardIds is assigned later.
      get { return _rewards ?? (_rewards = PartialHelper.GetList<Reward>(RewardIds)); }
    }

    private string _id;
    private List<string> _rewardIds;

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

    public List<string> RewardIds
    {
      get
      {
        return _rewardIds;
      }
      set
      {
        __isset.rewardIds = true;
        this._rewardIds = value;
      }
    }


    /// <summary>
    /// Holds one flag per wire field, and all flags start false. A new instance therefore writes
    /// nothing but the stop marker.
    /// </summary>
    [Serializable]
    public struct Isset {
      public bool id;
      public bool rewardIds;
    }

    public Subscription() {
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
            if (field.Type == TType.List) {
              {
                // The list is created and flagged before its header is read. The element count
                // comes from that header, and each element is read as a plain string.
                RewardIds = new List<string>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  string _elem3;
                  _elem3 = iprot.ReadString();
                  RewardIds.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            // Unknown field ids are skipped, so a stream that carries fields this type does not
            // handle still reads.
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Subscription");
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
      // Setting RewardIds to null still raises its flag, so the null check is what keeps Write
      // from enumerating a missing list.
      if (RewardIds != null && __isset.rewardIds) {
        field.Name = "rewardIds";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, RewardIds.Count));
          foreach (string _iter4 in RewardIds)
          {
            oprot.WriteString(_iter4);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("Subscription(");
      bool __first = true;
      if (Id != null && __isset.id) {
        // __first keeps the ", " separator off whichever field prints first.
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (RewardIds != null && __isset.rewardIds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RewardIds: ");
        __sb.Append(RewardIds);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
