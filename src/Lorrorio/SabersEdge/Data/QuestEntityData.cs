/*
 * Holds one quest entity's Thrift record: an id, a quest type, text and portrait keys, id lists
 * for locations and quest tiers, and an optional world-region id, with getters that turn those ids
 * into resolved objects. Each setter also raises its flag in __isset, and Write and ToString use
 * those flags, together with a null check, to decide which fields to emit. Read dispatches
 * incoming fields by numeric id and assigns them through the setters, so every field it reads is
 * marked as set. The Locations, Quests and GoToWorldRegion getters look their objects up through
 * PartialHelper on first use and keep the result in the private fields declared first.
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
  public partial class QuestEntityData : TAbstractBase, TBase, IComponent
  {
    /// <summary>
    /// Caches for the resolving getters below; they are filled lazily and never cleared, so
    /// assigning LocationIds, QuestIds or GoToWorldRegionId after a getter has run does not change
    /// what that getter returns.
    /// </summary>
    private List<Location> _locations;
    private List<Quest> _quests;
    private Region _goToWorldRegion;

    public List<Location> Locations
    {
      // A null from the helper becomes an empty list, so Locations never returns null and its
      // first result is cached, even when LocationIds is still null or empty at that moment.
      get { return _locations ?? (_locations = PartialHelper.GetList<Location>(LocationIds) ?? new List<Location>()); }
    }

    /// <summary>
    /// The quest tiers, in order.
    /// </summary>
    public List<Quest> Quests
    {
      // Same pattern as Locations: the list is cached on the first call and is never null.
      get { return _quests ?? (_quests = PartialHelper.GetList<Quest>(QuestIds) ?? new List<Quest>()); }
    }

    /// <summary>
    /// Null for an entity that offers no way to another region.
    /// </summary>
    public Region GoToWorldRegion
    {
      // Unlike the list getters there is no fallback, so a null lookup is not cached and the
      // helper is asked again on every call until it yields a region.
      get { return _goToWorldRegion ?? (_goToWorldRegion = PartialHelper.GetComponent<Region>(GoToWorldRegionId)); }
    }

    private string _id;
    private QuestType _questType;
    private string _titleId;
    private string _descriptionId;
    private string _characterPortraitName;
    private List<string> _locationIds;
    private List<string> _questIds;
    private string _goToWorldRegionId;

    /// <summary>
    /// Per-field flags recording which properties have been assigned; a flag stays true once set,
    /// even if the value assigned was null or the enum default.
    /// </summary>
    public Isset __isset;

    public string Id
    {
      get
      {
        return _id;
      }
      set
      {
        // Marks the field as present for Write and ToString; the other setters follow the same
        // rule.
        __isset.id = true;
        this._id = value;
      }
    }

    public QuestType QuestType
    {
      get
      {
        return _questType;
      }
      set
      {
        __isset.questType = true;
        this._questType = value;
      }
    }

    public string TitleId
    {
      get
      {
        return _titleId;
      }
      set
      {
        __isset.titleId = true;
        this._titleId = value;
      }
    }

    public string DescriptionId
    {
      get
      {
        return _descriptionId;
      }
      set
      {
        __isset.descriptionId = true;
        this._descriptionId = value;
      }
    }

    public string CharacterPortraitName
    {
      get
      {
        return _characterPortraitName;
      }
      set
      {
        __isset.characterPortraitName = true;
        this._characterPortraitName = value;
      }
    }

    public List<string> LocationIds
    {
      get
      {
        return _locationIds;
      }
      set
      {
        __isset.locationIds = true;
        this._locationIds = value;
      }
    }

    public List<string> QuestIds
    {
      get
      {
        return _questIds;
      }
      set
      {
        __isset.questIds = true;
        this._questIds = value;
      }
    }

    public string GoToWorldRegionId
    {
      get
      {
        return _goToWorldRegionId;
      }
      set
      {
        __isset.goToWorldRegionId = true;
        this._goToWorldRegionId = value;
      }
    }


    /// <summary>
    /// One flag per serialized field, all false on a new instance because the struct is
    /// default-initialised.
    /// </summary>
    [Serializable]
    public struct Isset {
      public bool id;
      public bool questType;
      public bool titleId;
      public bool descriptionId;
      public bool characterPortraitName;
      public bool locationIds;
      public bool questIds;
      public bool goToWorldRegionId;
    }

    public QuestEntityData() {
    }

    /// <summary>
    /// Fills this instance from the protocol until a Stop field, matching each field by id and wire
    /// type and skipping any field with an unknown id or an unexpected type instead of failing.
    /// Fields absent from the input keep whatever values and flags the instance already had, so
    /// reading into a reused object can mix old and new data.
    /// </summary>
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
              // Any 32-bit value is cast to QuestType without a range check, so an undefined
              // number comes through as an unnamed enum value.
              QuestType = (QuestType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              TitleId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              DescriptionId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String) {
              CharacterPortraitName = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.List) {
              {
                // A fresh list replaces any earlier one, so if field 6 appears twice only its last
                // occurrence survives; elements are appended in wire order.
                LocationIds = new List<string>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  string _elem3;
                  _elem3 = iprot.ReadString();
                  LocationIds.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.List) {
              {
                QuestIds = new List<string>();
                TList _list4 = iprot.ReadListBegin();
                for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                {
                  string _elem6;
                  _elem6 = iprot.ReadString();
                  QuestIds.Add(_elem6);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.String) {
              GoToWorldRegionId = iprot.ReadString();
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

    /// <summary>
    /// Serialises the set fields in id order 1 to 8 and ends with a Stop field; one TField object
    /// is reused, with its name, type and id overwritten before each WriteFieldBegin.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("QuestEntityData");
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
      // questType is written without checking its flag, so an instance whose type was never
      // assigned still sends 0, the enum's default value.
      field.Name = "questType";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)QuestType);
      oprot.WriteFieldEnd();
      if (TitleId != null && __isset.titleId) {
        field.Name = "titleId";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(TitleId);
        oprot.WriteFieldEnd();
      }
      if (DescriptionId != null && __isset.descriptionId) {
        field.Name = "descriptionId";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(DescriptionId);
        oprot.WriteFieldEnd();
      }
      if (CharacterPortraitName != null && __isset.characterPortraitName) {
        field.Name = "characterPortraitName";
        field.Type = TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(CharacterPortraitName);
        oprot.WriteFieldEnd();
      }
      // A list is written only when it is non-null and flagged; an empty list that was set is
      // still written, with a count of 0.
      if (LocationIds != null && __isset.locationIds) {
        field.Name = "locationIds";
        field.Type = TType.List;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        {
          // The header carries the element type and count ahead of the strings, so the count must
          // match the number of items the loop below writes.
          oprot.WriteListBegin(new TList(TType.String, LocationIds.Count));
          foreach (string _iter7 in LocationIds)
          {
            oprot.WriteString(_iter7);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (QuestIds != null && __isset.questIds) {
        field.Name = "questIds";
        field.Type = TType.List;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, QuestIds.Count));
          foreach (string _iter8 in QuestIds)
          {
            oprot.WriteString(_iter8);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (GoToWorldRegionId != null && __isset.goToWorldRegionId) {
        field.Name = "goToWorldRegionId";
        field.Type = TType.String;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(GoToWorldRegionId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Builds a one-line dump such as QuestEntityData(Id: q1, TitleId: t1) that lists only flagged,
    /// non-null fields, separated by commas; __first keeps the separator off the first entry.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("QuestEntityData(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      // Unlike Write, the quest type is shown only when its flag is set.
      if (__isset.questType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("QuestType: ");
        __sb.Append(QuestType);
      }
      if (TitleId != null && __isset.titleId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TitleId: ");
        __sb.Append(TitleId);
      }
      if (DescriptionId != null && __isset.descriptionId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DescriptionId: ");
        __sb.Append(DescriptionId);
      }
      if (CharacterPortraitName != null && __isset.characterPortraitName) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CharacterPortraitName: ");
        __sb.Append(CharacterPortraitName);
      }
      if (LocationIds != null && __isset.locationIds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LocationIds: ");
        __sb.Append(LocationIds);
      }
      if (QuestIds != null && __isset.questIds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("QuestIds: ");
        __sb.Append(QuestIds);
      }
      if (GoToWorldRegionId != null && __isset.goToWorldRegionId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("GoToWorldRegionId: ");
        __sb.Append(GoToWorldRegionId);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
