/*
 * Request payload with an optional string, Encounter_id, as field 1 and an optional list of
 * strings, Character_ids, as field 2. Each setter raises its __isset flag. Read builds a new list
 * and appends exactly the number of strings given in the list header, in wire order. Write emits a
 * header with the current count and then each string. Either field is left out when it is
 * unflagged or null.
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
  public partial class ServiceRequestEncounterStart : TAbstractBase, TBase
  {
    private string _encounter_id;
    /// <summary>
    /// The list is kept by reference with its order and any duplicates as given.
    /// </summary>
    private List<string> _character_ids;

    public Isset __isset;

    public string Encounter_id
    {
      get
      {
        return _encounter_id;
      }
      set
      {
        __isset.encounter_id = true;
        this._encounter_id = value;
      }
    }

    public List<string> Character_ids
    {
      get
      {
        return _character_ids;
      }
      set
      {
        __isset.character_ids = true;
        // Only assigning the property raises the flag; calling Add on the list leaves the flag as
        // it is.
        this._character_ids = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool encounter_id;
      public bool character_ids;
    }

    public ServiceRequestEncounterStart() {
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
              Encounter_id = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.List) {
              {
                // A new list replaces any earlier one, so reading field 2 twice does not merge the
                // two lists; the setter also raises the flag.
                Character_ids = new List<string>();
                // The header's Count sets the loop bound: a count of 3 reads three strings before
                // ReadListEnd. A count of 0 gives an empty, non-null list that is still flagged.
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  string _elem3;
                  _elem3 = iprot.ReadString();
                  Character_ids.Add(_elem3);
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
      TStruct struc = new TStruct("ServiceRequestEncounterStart");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Encounter_id != null && __isset.encounter_id) {
        field.Name = "encounter_id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Encounter_id);
        oprot.WriteFieldEnd();
      }
      // An empty list is still written with a count of 0, unlike a null list, which omits field 2
      // entirely.
      if (Character_ids != null && __isset.character_ids) {
        field.Name = "character_ids";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          // The header declares String elements and the count taken before the loop. The list must
          // not change during Write, because foreach throws if the list is modified during
          // enumeration.
          oprot.WriteListBegin(new TList(TType.String, Character_ids.Count));
          foreach (string _iter4 in Character_ids)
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
      StringBuilder __sb = new StringBuilder("ServiceRequestEncounterStart(");
      bool __first = true;
      if (Encounter_id != null && __isset.encounter_id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Encounter_id: ");
        __sb.Append(Encounter_id);
      }
      if (Character_ids != null && __isset.character_ids) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Character_ids: ");
        // StringBuilder.Append(object) calls List<string>.ToString, which returns the type name,
        // so the ids themselves are not printed.
        __sb.Append(Character_ids);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
