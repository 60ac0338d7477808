/*
 * Holds one region record (id, RegionType, localization id and two prefab names) and moves it to
 * and from a Thrift protocol. Each property setter also raises the matching flag in __isset, so
 * the flags record which values were assigned, by Read or by other code. Read walks the incoming
 * fields by id and assigns them through those setters. Write and ToString then use the flags to
 * decide what to emit, except that Write always writes the type. Localization turns LocalizationId
 * into a LocalizationInfo on first use and keeps it.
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
  public partial class Region : TAbstractBase, TBase, IComponent
  {
    /// <summary>
    /// Cache for Localization; it stays null until the first lookup that returns a non-null value.
    /// </summary>
    private LocalizationInfo _localization;

    public LocalizationInfo Localization
    {
      // Looks up the component by LocalizationId on first read and stores it. A null result is not
      // stored, so the lookup runs again on the next read. Once a value is stored, it is returned
      // even if LocalizationId is changed later.
      get { return _localization ?? (_localization = PartialHelper.GetComponent<LocalizationInfo>(LocalizationId)); }
    }

    private string _id;
    private RegionType _type;
    private string _localizationId;
    private string _prefab;
    private string _worldOverviewPrefab;

    /// <summary>
    /// One flag per field, raised by the property setters. Write and ToString test these flags, so
    /// assigning null to a string still raises its flag, but the null string is not written.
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

    public RegionType Type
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

    public string LocalizationId
    {
      get
      {
        return _localizationId;
      }
      set
      {
        __isset.localizationId = true;
        this._localizationId = value;
      }
    }

    public string Prefab
    {
      get
      {
        return _prefab;
      }
      set
      {
        __isset.prefab = true;
        this._prefab = value;
      }
    }

    public string WorldOverviewPrefab
    {
      get
      {
        return _worldOverviewPrefab;
      }
      set
      {
        __isset.worldOverviewPrefab = true;
        this._worldOverviewPrefab = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool id;
      public bool type;
      public bool localizationId;
      public bool prefab;
      public bool worldOverviewPrefab;
    }

    public Region() {
    }

    /// <summary>
    /// Reads fields until the Stop marker. A field with an unknown id, or with a wire type other
    /// than the expected one, is skipped so the stream stays aligned. Fields absent from the data
    /// keep their current values and flags.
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
              // The int is cast to RegionType unchanged; a number with no named member is kept as
              // it is.
              Type = (RegionType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              LocalizationId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              Prefab = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String) {
              WorldOverviewPrefab = iprot.ReadString();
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
    /// Strings are written only when they are non-null and flagged; the type has no such check.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Region");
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
      // Field 2 is written every time, so a region whose Type was never set goes out as the enum's
      // zero value. Reading that data back then marks Type as set.
      field.Name = "type";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)Type);
      oprot.WriteFieldEnd();
      if (LocalizationId != null && __isset.localizationId) {
        field.Name = "localizationId";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(LocalizationId);
        oprot.WriteFieldEnd();
      }
      if (Prefab != null && __isset.prefab) {
        field.Name = "prefab";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Prefab);
        oprot.WriteFieldEnd();
      }
      if (WorldOverviewPrefab != null && __isset.worldOverviewPrefab) {
        field.Name = "worldOverviewPrefab";
        field.Type = TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(WorldOverviewPrefab);
        oprot.WriteFieldEnd();
      }
      // The Stop marker ends the struct for readers and matches the loop exit in Read.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("Region(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      // Unlike Write, ToString shows the type only when it was assigned.
      if (__isset.type) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Type: ");
        __sb.Append(Type);
      }
      if (LocalizationId != null && __isset.localizationId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LocalizationId: ");
        __sb.Append(LocalizationId);
      }
      if (Prefab != null && __isset.prefab) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Prefab: ");
        __sb.Append(Prefab);
      }
      if (WorldOverviewPrefab != null && __isset.worldOverviewPrefab) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("WorldOverviewPrefab: ");
        __sb.Append(WorldOverviewPrefab);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
