/*
 * Defines a skill-effect condition that passes only when the target character's profile matches
 * every profile in a configured set. The set is persisted over Thrift only as a list of ID
 * strings. The matching CharacterProfileInfo objects are obtained from those IDs through
 * PartialHelper.GetList on first use and cached in a field that Read, Write and __isset never
 * touch. Setters flag their fields in __isset, Read fills fields through those setters, and Write
 * emits whatever is non-null.
 */
using Lorrorio.Localization;
using System;
using System.Collections.Generic;
using System.Text;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class SkillEffectConditionCharacterProfile : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase, IComponent, ISkillEffectCondition
  {
    private string _id;
    private string _descLocKey;
    private List<string> _characterProfileInfoIds;
    /// <summary>
    /// Caches the resolved profile objects and is not serialized. Null means resolution has not
    /// happened yet.
    /// </summary>
    private List<CharacterProfileInfo> _characterProfileInfos = null;

    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool descLocKey;
      public bool characterProfileInfoIds;
    }

    public Isset __isset;

    public SkillEffectConditionCharacterProfile()
    {
    }

    /// <summary>
    /// Requires every profile to match and returns false at the first one that does not. With
    /// profiles A and B where the target matches only A, the check of B returns false. An empty
    /// list never enters the loop, so the result is true.
    /// </summary>
    bool ISkillEffectCondition.Test(ConditionInfos infos)
    {
      foreach (CharacterProfileInfo profile in CharacterProfileInfos)
        if (!infos.Target.Character.Profile.Matches(profile))
          return false;

      return true;
    }

    string ISkillEffectCondition.GetDescription()
    {
      if (string.IsNullOrEmpty(DescLocKey))
        return string.Empty;
      else
        return Localization.Localization.GetString(DescLocKey);
    }

    public List<CharacterProfileInfo> CharacterProfileInfos
    {
      get
      {
        // Resolution runs only while the cache is null. Once it holds a list, later changes to
        // CharacterProfileInfoIds, including a new Read, leave it unchanged.
        if (_characterProfileInfos == null)
          _characterProfileInfos = PartialHelper.GetList<CharacterProfileInfo>(CharacterProfileInfoIds);

        return _characterProfileInfos;
      }
    }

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

    public string DescLocKey
    {
      get
      {
        return _descLocKey;
      }
      set
      {
        __isset.descLocKey = true;
        this._descLocKey = value;
      }
    }

    public List<string> CharacterProfileInfoIds
    {
      get
      {
        return _characterProfileInfoIds;
      }
      set
      {
        // Setting the IDs raises the flag but does not reset the resolved cache above.
        __isset.characterProfileInfoIds = true;
        this._characterProfileInfoIds = value;
      }
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        // Dispatches by field ID, so field order in the stream does not matter. A known ID that
        // arrives with an unexpected wire type is skipped, and its property keeps its previous
        // value.
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.String) {
              Id = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.String) {
              DescLocKey = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                // A new list replaces the old one on every read of field 2, so entries never
                // accumulate across reads.
                CharacterProfileInfoIds = new List<string>();
                Thrift.Protocol.TList _list212 = iprot.ReadListBegin();
                // The element count comes from the list header. A header of (String, 3) reads
                // exactly three strings before ReadListEnd.
                for( int _i213 = 0; _i213 < _list212.Count; ++_i213)
                {
                  string _elem214;
                  _elem214 = iprot.ReadString();
                  CharacterProfileInfoIds.Add(_elem214);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            // Unknown field IDs are consumed and ignored, which keeps the stream position correct
            // for the fields that follow.
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SkillEffectConditionCharacterProfile");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (Id != null) {
        field.Name = "id";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      // A null ID list is omitted. An empty list is still written, as a header with count 0.
      if (CharacterProfileInfoIds != null) {
        field.Name = "characterProfileInfoIds";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          // The header declares the String element type and the count that Read will loop over.
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.String, CharacterProfileInfoIds.Count));
          foreach (string _iter215 in CharacterProfileInfoIds)
          {
            oprot.WriteString(_iter215);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (DescLocKey != null) {
        field.Name = "descLocKey";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(DescLocKey);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("SkillEffectConditionCharacterProfile(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (DescLocKey != null && __isset.descLocKey) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DescLocKey: ");
        __sb.Append(DescLocKey);
      }
      // Requires both the flag and a non-null value, so a list explicitly set to null prints
      // nothing.
      if (CharacterProfileInfoIds != null && __isset.characterProfileInfoIds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CharacterProfileInfoIds: ");
        // Appending the List prints its type name and not the IDs it holds.
        __sb.Append(CharacterProfileInfoIds);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
