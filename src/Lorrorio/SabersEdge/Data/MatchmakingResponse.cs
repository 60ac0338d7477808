/*
 * Wraps a list of Match structs in a Thrift struct with a single field, id 1. Read replaces the
 * list whenever that field arrives with the list wire type and calls Match.Read for each element.
 * Write emits the list only when it is non-null and flagged as set, calling Match.Write for each
 * element. ToString follows the same check.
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
  public partial class MatchmakingResponse : TAbstractBase, TBase
  {
    private List<Match> _matches;

    /// <summary>
    /// A single presence flag, false on a new instance, raised only by the Matches setter.
    /// </summary>
    public Isset __isset;

    public List<Match> Matches
    {
      get
      {
        return _matches;
      }
      set
      {
        __isset.matches = true;
        this._matches = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool matches;
    }

    /// <summary>
    /// The lists start empty (not null); Read replaces those present in the data.
    /// </summary>
    public MatchmakingResponse() {
      // Assigning the backing field bypasses the setter, so __isset.matches stays false. Write and
      // ToString then omit this empty list until Matches is assigned or read from a stream.
      this._matches = new List<Match>();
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
                // A fresh list on each occurrence of field 1, so decoded data never mixes with
                // earlier contents. If the field is absent, the constructor's empty list remains.
                Matches = new List<Match>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  Match _elem3;
                  _elem3 = new Match();
                  // Each Match consumes its nested struct through its own Stop marker before the
                  // next element is read.
                  _elem3.Read(iprot);
                  Matches.Add(_elem3);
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
      TStruct struc = new TStruct("MatchmakingResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Both conditions must hold. A flagged null list and an unflagged non-empty list are both
      // left out of the output.
      if (Matches != null && __isset.matches) {
        field.Name = "matches";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The element count written here is the count the reader will loop over.
          oprot.WriteListBegin(new TList(TType.Struct, Matches.Count));
          foreach (Match _iter4 in Matches)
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
      StringBuilder __sb = new StringBuilder("MatchmakingResponse(");
      bool __first = true;
      if (Matches != null && __isset.matches) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Matches: ");
        __sb.Append(Matches);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
