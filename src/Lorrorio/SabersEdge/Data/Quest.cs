/*
 * Describes a quest as a Thrift struct with these fields: Id and Name strings (IDs 1 and 2), a
 * QuestType stored as i32 (3), a Deprecated bool (4), an integer RankRequirement (5) and a list of
 * encounter id strings (6). The Encounters property turns those ids into Encounter objects through
 * PartialHelper.GetList on first access. Setters mark __isset flags and Read assigns through them.
 * Write sends the strings and the list only when they are non-null and marked, while the three
 * value fields go out every time. ToString prints only marked entries.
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
  public partial class Quest : TAbstractBase, TBase, IComponent
  {
    /// <summary>
    /// Backing store for Encounters; it stays null until the first access.
    /// </summary>
    private List<Encounter> _encounters;

    /// <summary>
    /// Resolved from EncounterIds on first access and kept: callers that shuffle or change this
    /// list change the quest's own list.
    /// </summary>
    public List<Encounter> Encounters
    {
      // Never returns null. When GetList gives null, the fallback empty list is itself cached, so
      // EncounterIds assigned later are not picked up.
      get { return _encounters ?? (_encounters = PartialHelper.GetList<Encounter>(EncounterIds) ?? new List<Encounter>()); }
    }

    private string _id;
    private string _name;
    private QuestType _type;
    private bool _deprecated;
    private int _rankRequirement;
    private List<string> _encounterIds;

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

    public string Name
    {
      get
      {
        return _name;
      }
      set
      {
        __isset.name = true;
        this._name = value;
      }
    }

    public QuestType Type
    {
      get
      {
        return _type;
      }
      set
      {
        __isset.type = true;
        this._type = value;
      }
    }

    public bool Deprecated
    {
      get
      {
        return _deprecated;
      }
      set
      {
        __isset.deprecated = true;
        this._deprecated = value;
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

    public List<string> EncounterIds
    {
      get
      {
        return _encounterIds;
      }
      set
      {
        __isset.encounterIds = true;
        this._encounterIds = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool id;
      public bool name;
      public bool type;
      public bool deprecated;
      public bool rankRequirement;
      public bool encounterIds;
    }

    public Quest() {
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
            if (field.Type == TType.String) {
              Name = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              // The cast accepts any int, so a value with no QuestType member is stored as is and
              // written back unchanged; ToString then shows the number instead of a name.
              Type = (QuestType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Bool) {
              Deprecated = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              RankRequirement = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.List) {
              {
                // A new list replaces any earlier EncounterIds, so if field 6 appears twice only
                // the last list is kept. The count in the list header sets how many strings are
                // read, and a count of 0 gives an empty, non-null EncounterIds with its flag set.
                EncounterIds = new List<string>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  string _elem3;
                  _elem3 = iprot.ReadString();
                  EncounterIds.Add(_elem3);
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
      TStruct struc = new TStruct("Quest");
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
      if (Name != null && __isset.name) {
        field.Name = "name";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Name);
        oprot.WriteFieldEnd();
      }
      // Type, Deprecated and RankRequirement are written even when unset, so a fresh Quest sends
      // type 0, deprecated false and rank requirement 0.
      field.Name = "type";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)Type);
      oprot.WriteFieldEnd();
      field.Name = "deprecated";
      field.Type = TType.Bool;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(Deprecated);
      oprot.WriteFieldEnd();
      field.Name = "rankRequirement";
      field.Type = TType.I32;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(RankRequirement);
      oprot.WriteFieldEnd();
      if (EncounterIds != null && __isset.encounterIds) {
        field.Name = "encounterIds";
        field.Type = TType.List;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        {
          // The header records the string element type and EncounterIds.Count before the elements
          // go out. An empty list writes a header with count 0 and no elements, and reading that
          // back gives an empty list rather than null.
          oprot.WriteListBegin(new TList(TType.String, EncounterIds.Count));
          foreach (string _iter4 in EncounterIds)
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
      StringBuilder __sb = new StringBuilder("Quest(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (Name != null && __isset.name) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Name: ");
        __sb.Append(Name);
      }
      // Value fields print only when flagged: a Quest read from a stream holding just field 4 =
      // true prints "Quest(Deprecated: True)".
      if (__isset.type) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Type: ");
        __sb.Append(Type);
      }
      if (__isset.deprecated) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Deprecated: ");
        __sb.Append(Deprecated);
      }
      if (__isset.rankRequirement) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RankRequirement: ");
        __sb.Append(RankRequirement);
      }
      if (EncounterIds != null && __isset.encounterIds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EncounterIds: ");
        // StringBuilder.Append(object) calls List<string>.ToString, which gives the type name
        // rather than the ids, for example "System.Collections.Generic.List`1[System.String]".
        __sb.Append(EncounterIds);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
