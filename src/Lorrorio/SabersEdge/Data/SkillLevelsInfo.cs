/*
 * Holds one optional list of 32-bit integers and moves it to and from a Thrift protocol stream
 * under field ID 1. Read fills the list through the property setter, so a decoded list also marks
 * the field as set. Write and ToString emit the field only when the list is non-null and marked
 * set. Assign the property rather than the backing field so the set flag stays in step.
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
  public partial class SkillLevelsInfo : TAbstractBase, TBase
  {
    private List<int> _characterLevelRequirements;

    /// <summary>
    /// Tracks which fields were assigned. The setter raises the flag even when the assigned value
    /// is null, which is why Write also checks for null.
    /// </summary>
    public Isset __isset;

    public List<int> CharacterLevelRequirements
    {
      get
      {
        return _characterLevelRequirements;
      }
      set
      {
        __isset.characterLevelRequirements = true;
        this._characterLevelRequirements = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool characterLevelRequirements;
    }

    public SkillLevelsInfo() {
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
                // A fresh list replaces any earlier one, so if field 1 appears twice in a stream
                // only the last occurrence survives.
                CharacterLevelRequirements = new List<int>();
                TList _list1 = iprot.ReadListBegin();
                // The loop runs for the element count taken from the list header, reading one I32
                // per element.
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  int _elem3;
                  _elem3 = iprot.ReadI32();
                  CharacterLevelRequirements.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              // A field 1 of any type other than list is skipped, leaving the property untouched.
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            // Unknown field IDs are skipped, so streams carrying additional fields still decode.
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("SkillLevelsInfo");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // An empty list is still written, as a list header with count 0.
      if (CharacterLevelRequirements != null && __isset.characterLevelRequirements) {
        field.Name = "characterLevelRequirements";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I32, CharacterLevelRequirements.Count));
          foreach (int _iter4 in CharacterLevelRequirements)
          {
            oprot.WriteI32(_iter4);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("SkillLevelsInfo(");
      bool __first = true;
      if (CharacterLevelRequirements != null && __isset.characterLevelRequirements) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CharacterLevelRequirements: ");
        // Appends List<int>.ToString(), which yields the list's type name rather than the numbers.
        __sb.Append(CharacterLevelRequirements);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
