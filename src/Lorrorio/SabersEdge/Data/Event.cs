/*
 * Describes an event (an id, announcement, banner action and banner template kinds, a
 * DisplayBanner switch and a value id) and moves it to and from a Thrift protocol. The three enums
 * cross the wire as I32 numbers and DisplayBanner as a Bool. Setters raise __isset flags. Write
 * drops only unset or null string fields, while the enums and the bool are always written, so
 * their defaults travel even when never assigned.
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
  public partial class Event : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private AnnouncementType _announcementType;
    private BannerActionType _actionType;
    private BannerTemplate _template;
    /// <summary>
    /// Defaults to false, which Write sends whenever DisplayBanner was never assigned.
    /// </summary>
    private bool _displayBanner;
    private string _valueId;

    /// <summary>
    /// One flag per field. Setters turn them on, and Read sets them only for fields present in the
    /// input with the expected wire type.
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
        __isset.id = true;
        this._id = value;
      }
    }

    public AnnouncementType AnnouncementType
    {
      get
      {
        return _announcementType;
      }
      set
      {
        __isset.announcementType = true;
        this._announcementType = value;
      }
    }

    public BannerActionType ActionType
    {
      get
      {
        return _actionType;
      }
      set
      {
        __isset.actionType = true;
        this._actionType = value;
      }
    }

    public BannerTemplate Template
    {
      get
      {
        return _template;
      }
      set
      {
        __isset.template = true;
        this._template = value;
      }
    }

    public bool DisplayBanner
    {
      get
      {
        return _displayBanner;
      }
      set
      {
        __isset.displayBanner = true;
        this._displayBanner = value;
      }
    }

    public string ValueId
    {
      get
      {
        return _valueId;
      }
      set
      {
        __isset.valueId = true;
        this._valueId = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool id;
      public bool announcementType;
      public bool actionType;
      public bool template;
      public bool displayBanner;
      public bool valueId;
    }

    public Event() {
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
            if (field.Type == TType.I32) {
              // The cast keeps any number, so one outside AnnouncementType's members survives as a
              // raw value; the same holds for ActionType and Template below.
              AnnouncementType = (AnnouncementType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              ActionType = (BannerActionType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              Template = (BannerTemplate)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            // Only the Bool wire type is accepted; an I32 0 or 1 under id 5 is skipped and leaves
            // DisplayBanner unchanged.
            if (field.Type == TType.Bool) {
              DisplayBanner = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.String) {
              ValueId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Ids past 6 are skipped, so events carrying extra fields still load.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Event");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Id and ValueId are the only fields that can be left out; each needs a set flag and a
      // non-null value.
      if (Id != null && __isset.id) {
        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      // Enums go out as their underlying int. A Template never assigned is written as 0 and reads
      // back with its flag on, so flags after a round trip can differ from before.
      field.Name = "announcementType";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)AnnouncementType);
      oprot.WriteFieldEnd();
      field.Name = "actionType";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)ActionType);
      oprot.WriteFieldEnd();
      field.Name = "template";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)Template);
      oprot.WriteFieldEnd();
      field.Name = "displayBanner";
      field.Type = TType.Bool;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(DisplayBanner);
      oprot.WriteFieldEnd();
      if (ValueId != null && __isset.valueId) {
        field.Name = "valueId";
        field.Type = TType.String;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ValueId);
        oprot.WriteFieldEnd();
      }
      // The Stop marker is what ends Read's loop on the receiving side.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Fields are listed in id order when flagged. Enums print by member name, or as a number when
    /// no member matches, and the bool prints as True or False.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("Event(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (__isset.announcementType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("AnnouncementType: ");
        __sb.Append(AnnouncementType);
      }
      if (__isset.actionType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ActionType: ");
        __sb.Append(ActionType);
      }
      if (__isset.template) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Template: ");
        __sb.Append(Template);
      }
      if (__isset.displayBanner) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DisplayBanner: ");
        __sb.Append(DisplayBanner);
      }
      if (ValueId != null && __isset.valueId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ValueId: ");
        __sb.Append(ValueId);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
