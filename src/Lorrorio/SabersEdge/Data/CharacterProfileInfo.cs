/*
 * Describes a character profile by three string ids (its own, a faction's and a class's),
 * serializes them over a Thrift protocol, and matches one profile against another used as a
 * filter. Faction and Class turn the stored ids into objects through PartialHelper.GetComponent on
 * first use and keep the result. The ids follow the flag pattern: setters raise __isset, Read
 * assigns through the setters, and Write and ToString emit only flagged, non-null values.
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
  public partial class CharacterProfileInfo : TAbstractBase, TBase, IComponent
  {
    /// <summary>
    /// Caches for the Faction and Class lookups. Only the getters fill them; Read and the id
    /// setters never touch them.
    /// </summary>
    private Faction _faction;
    private CharacterClass _class;

    public Faction Faction
    {
      // The ?? repeats the lookup on every get while it yields null. The first non-null result is
      // stored and returned from then on, without looking at FactionId again.
      get { return _faction ?? (_faction = PartialHelper.GetComponent<Faction>(FactionId)); }
    }

    public CharacterClass Class
    {
      get { return _class ?? (_class = PartialHelper.GetComponent<CharacterClass>(ClassId)); }
    }

    /// <summary>
    /// True when this profile fits the given one: a faction or class that the given profile leaves
    /// unset matches anything, a set one must have the same id.
    /// </summary>
    public bool Matches(CharacterProfileInfo profile)
    {
      // No filter given, so every profile passes.
      if (profile == null)
      {
        return true;
      }

      // Compared with string ==, so ids must be equal by value and case. Example: a filter with
      // FactionId "f1" and no ClassId accepts any profile whose FactionId is "f1", whatever its
      // class. It rejects a profile whose FactionId is null or different.
      bool factionMatches = profile.FactionId == null || profile.FactionId == FactionId;
      bool classMatches = profile.ClassId == null || profile.ClassId == ClassId;
      return factionMatches && classMatches;
    }

    private string _id;
    private string _factionId;
    private string _classId;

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

    public string FactionId
    {
      get
      {
        return _factionId;
      }
      set
      {
        __isset.factionId = true;
        this._factionId = value;
      }
    }

    public string ClassId
    {
      get
      {
        return _classId;
      }
      set
      {
        __isset.classId = true;
        this._classId = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool id;
      public bool factionId;
      public bool classId;
    }

    public CharacterProfileInfo() {
    }

    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      // Field ids 1 to 3 map to Id, FactionId and ClassId. Any other id, or a wrong wire type, is
      // skipped, so readers tolerate fields they don't know.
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
              FactionId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              ClassId = iprot.ReadString();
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
      TStruct struc = new TStruct("CharacterProfileInfo");
      oprot.WriteStructBegin(struc);
      // Fields are written in id order, each only if flagged and non-null, so a profile with
      // nothing set writes just the Stop marker.
      TField field = new TField();
      if (Id != null && __isset.id) {
        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      if (FactionId != null && __isset.factionId) {
        field.Name = "factionId";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(FactionId);
        oprot.WriteFieldEnd();
      }
      if (ClassId != null && __isset.classId) {
        field.Name = "classId";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ClassId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("CharacterProfileInfo(");
      // __first decides whether a separator is needed, so the output has no leading comma when
      // earlier fields are skipped.
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (FactionId != null && __isset.factionId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FactionId: ");
        __sb.Append(FactionId);
      }
      if (ClassId != null && __isset.classId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ClassId: ");
        __sb.Append(ClassId);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
