/*
 * Carries two lists of PlayerRanking entries, carried over Thrift as fields 1 and 2. The
 * constructor starts both as empty lists. Read replaces each list present in the data with a new
 * one, filled by PlayerRanking's own Read. Write hands each element to that element's Write. A
 * list goes out only when it is non-null and its flag is set.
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
  public partial class Leaderboard : TAbstractBase, TBase
  {
    /// <summary>
    /// Starts empty with its flag off, so Write leaves it out until the setter or Read assigns it.
    /// Adding entries to the existing list in place does not set the flag.
    /// </summary>
    private List<PlayerRanking> _selfPlayerRanking;
    private List<PlayerRanking> _top10PlayerRanking;

    public Isset __isset;

    public List<PlayerRanking> SelfPlayerRanking
    {
      get
      {
        return _selfPlayerRanking;
      }
      set
      {
        __isset.selfPlayerRanking = true;
        this._selfPlayerRanking = value;
      }
    }

    public List<PlayerRanking> Top10PlayerRanking
    {
      get
      {
        return _top10PlayerRanking;
      }
      set
      {
        __isset.top10PlayerRanking = true;
        this._top10PlayerRanking = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool selfPlayerRanking;
      public bool top10PlayerRanking;
    }

    /// <summary>
    /// The lists start empty (not null); Read replaces those present in the data.
    /// </summary>
    public Leaderboard() {
      this._selfPlayerRanking = new List<PlayerRanking>();
      this._top10PlayerRanking = new List<PlayerRanking>();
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
            if (field.Type == TType.List) {
              {
                // Assigning through the setter flags the field and drops the list made by the
                // constructor. Entries are then read one per header count.
                SelfPlayerRanking = new List<PlayerRanking>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  PlayerRanking _elem3;
                  _elem3 = new PlayerRanking();
                  _elem3.Read(iprot);
                  SelfPlayerRanking.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.List) {
              {
                // Same pattern for field 2. The count comes from the wire, and this code applies
                // no limit to it.
                Top10PlayerRanking = new List<PlayerRanking>();
                TList _list4 = iprot.ReadListBegin();
                for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                {
                  PlayerRanking _elem6;
                  _elem6 = new PlayerRanking();
                  _elem6.Read(iprot);
                  Top10PlayerRanking.Add(_elem6);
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
      TStruct struc = new TStruct("Leaderboard");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // A freshly built Leaderboard writes only the Stop marker, because both flags start false
      // even though both lists exist.
      if (SelfPlayerRanking != null && __isset.selfPlayerRanking) {
        field.Name = "selfPlayerRanking";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, SelfPlayerRanking.Count));
          foreach (PlayerRanking _iter7 in SelfPlayerRanking)
          {
            _iter7.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Top10PlayerRanking != null && __isset.top10PlayerRanking) {
        field.Name = "top10PlayerRanking";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Top10PlayerRanking.Count));
          foreach (PlayerRanking _iter8 in Top10PlayerRanking)
          {
            _iter8.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("Leaderboard(");
      bool __first = true;
      if (SelfPlayerRanking != null && __isset.selfPlayerRanking) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SelfPlayerRanking: ");
        // The list is appended as an object, so its own ToString text is used rather than its
        // entries.
        __sb.Append(SelfPlayerRanking);
      }
      if (Top10PlayerRanking != null && __isset.top10PlayerRanking) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Top10PlayerRanking: ");
        __sb.Append(Top10PlayerRanking);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
