/*
 * Request payload with one optional string, Character_id, carried as field 1 of type String.
 * Assigning the property sets __isset.character_id. Read assigns through that property, so
 * decoding marks the field set. Write sends the field only when it is flagged and non-null. Fields
 * with other IDs or types are skipped during Read, and ToString prints only what Write would send.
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
  public partial class ServiceRequestEncounterCharacterDeath : TAbstractBase, TBase
  {
    private string _character_id;

    public Isset __isset;

    public string Character_id
    {
      get
      {
        return _character_id;
      }
      set
      {
        // The setter stores the value without checks and always raises the flag, even for null.
        __isset.character_id = true;
        this._character_id = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool character_id;
    }

    public ServiceRequestEncounterCharacterDeath() {
    }

    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        // Reading continues until a Stop field. Only a string-typed field 1 is kept; Skip consumes
        // anything else so that ReadFieldEnd and the next header stay in step.
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.String) {
              Character_id = iprot.ReadString();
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
      TStruct struc = new TStruct("ServiceRequestEncounterCharacterDeath");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // An unset or null id means no field is written, and a new reader keeps Character_id null.
      if (Character_id != null && __isset.character_id) {
        field.Name = "character_id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Character_id);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ServiceRequestEncounterCharacterDeath(");
      bool __first = true;
      // With Character_id "c7" the result is "ServiceRequestEncounterCharacterDeath(Character_id:
      // c7)".
      if (Character_id != null && __isset.character_id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Character_id: ");
        __sb.Append(Character_id);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
