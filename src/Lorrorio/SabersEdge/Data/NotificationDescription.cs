/*
 * Describes one notification: an int hour count and two string localization ids, one for the title
 * and one for the description. Read fills the three fields by id. Write always sends the hour
 * count but sends each id only when it is non-null and set, and ToString shows the fields whose
 * flags are raised. NotificationConfiguration reads and writes these as nested structs and list
 * elements.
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
  public partial class NotificationDescription : TAbstractBase, TBase
  {
    private int _comebackTimeHours;
    private string _localizationTitleId;
    private string _localizationDescId;

    /// <summary>
    /// Flags are raised by the setters, including the ones Read calls, and stay false for fields
    /// absent from the stream.
    /// </summary>
    public Isset __isset;

    public int ComebackTimeHours
    {
      get
      {
        return _comebackTimeHours;
      }
      set
      {
        __isset.comebackTimeHours = true;
        this._comebackTimeHours = value;
      }
    }

    public string LocalizationTitleId
    {
      get
      {
        return _localizationTitleId;
      }
      set
      {
        __isset.localizationTitleId = true;
        this._localizationTitleId = value;
      }
    }

    public string LocalizationDescId
    {
      get
      {
        return _localizationDescId;
      }
      set
      {
        __isset.localizationDescId = true;
        this._localizationDescId = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool comebackTimeHours;
      public bool localizationTitleId;
      public bool localizationDescId;
    }

    public NotificationDescription() {
    }

    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        // The loop runs until the Stop marker. A struct nested in a list or in another struct
        // therefore ends exactly where its own fields end, leaving the outer reader positioned at
        // its next field.
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            // A field 1 with a type other than I32 is skipped, leaving ComebackTimeHours at its
            // prior value with its flag unchanged.
            if (field.Type == TType.I32) {
              ComebackTimeHours = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              LocalizationTitleId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              LocalizationDescId = iprot.ReadString();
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
      TStruct struc = new TStruct("NotificationDescription");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // comebackTimeHours goes out unconditionally, so a description that never had it set sends
      // 0, and a reader will mark it as set.
      field.Name = "comebackTimeHours";
      field.Type = TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(ComebackTimeHours);
      oprot.WriteFieldEnd();
      // The string ids are optional: a null id is omitted even if its flag is set, so a reader
      // leaves that property null.
      if (LocalizationTitleId != null && __isset.localizationTitleId) {
        field.Name = "localizationTitleId";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(LocalizationTitleId);
        oprot.WriteFieldEnd();
      }
      if (LocalizationDescId != null && __isset.localizationDescId) {
        field.Name = "localizationDescId";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(LocalizationDescId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("NotificationDescription(");
      bool __first = true;
      // ComebackTimeHours appears whenever its flag is set, including when its value is 0.
      if (__isset.comebackTimeHours) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ComebackTimeHours: ");
        __sb.Append(ComebackTimeHours);
      }
      if (LocalizationTitleId != null && __isset.localizationTitleId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LocalizationTitleId: ");
        __sb.Append(LocalizationTitleId);
      }
      if (LocalizationDescId != null && __isset.localizationDescId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LocalizationDescId: ");
        __sb.Append(LocalizationDescId);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
