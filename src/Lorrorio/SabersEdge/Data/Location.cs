/*
 * Holds one location record (id, name, environment, region and an encounter-exclusion flag) and
 * converts it to and from a Thrift protocol stream. Each property setter also raises the matching
 * flag in __isset. Read assigns through those setters, so the flags record which fields were
 * assigned or arrived on the wire. Write and ToString check the flags to decide which string
 * fields to emit, while Write always sends the region and the bool. A Location can be reused for
 * Read, but fields missing from the input keep their earlier values and flags.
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
  public partial class Location : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private string _name;
    private string _environment;
    private RegionType _region;
    private bool _excludeFromRandomEncounter;

    /// <summary>
    /// Presence flags, one per field. The setters in this class set them to true and nothing here
    /// clears them, so assigning null still marks a field as set.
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

    public string Environment
    {
      get
      {
        return _environment;
      }
      set
      {
        __isset.environment = true;
        this._environment = value;
      }
    }

    public RegionType Region
    {
      get
      {
        return _region;
      }
      set
      {
        __isset.region = true;
        this._region = value;
      }
    }

    public bool ExcludeFromRandomEncounter
    {
      get
      {
        return _excludeFromRandomEncounter;
      }
      set
      {
        __isset.excludeFromRandomEncounter = true;
        this._excludeFromRandomEncounter = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool id;
      public bool name;
      public bool environment;
      public bool region;
      public bool excludeFromRandomEncounter;
    }

    public Location() {
    }

    /// <summary>
    /// Reads fields until the Stop marker and matches them by numeric ID, not by position, so
    /// fields may arrive in any order. A known ID with an unexpected wire type is skipped, and so
    /// is an unknown ID. A skipped field leaves its property and its flag as they were.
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
            if (field.Type == TType.String) {
              Name = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              Environment = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              // Any 32-bit value is accepted and cast, including numbers that match no RegionType
              // member.
              Region = (RegionType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Bool) {
              ExcludeFromRandomEncounter = iprot.ReadBool();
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
    /// One TField instance is reused and refilled for each field. String fields are emitted only
    /// when they are both flagged and non-null.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Location");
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
      if (Environment != null && __isset.environment) {
        field.Name = "environment";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Environment);
        oprot.WriteFieldEnd();
      }
      // Region and ExcludeFromRandomEncounter are written without checking __isset, so a Location
      // that never set them still sends the zero region value and false.
      field.Name = "region";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)Region);
      oprot.WriteFieldEnd();
      field.Name = "excludeFromRandomEncounter";
      field.Type = TType.Bool;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(ExcludeFromRandomEncounter);
      oprot.WriteFieldEnd();
      // The Stop marker ends the struct; Read relies on it to leave its loop.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Builds text such as "Location(Id: x, Region: y)". __first puts the ", " separator before
    /// every entry but the first. Unlike Write, it lists region and the flag only when their
    /// __isset flags are set.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("Location(");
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
      if (Environment != null && __isset.environment) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Environment: ");
        __sb.Append(Environment);
      }
      if (__isset.region) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Region: ");
        __sb.Append(Region);
      }
      if (__isset.excludeFromRandomEncounter) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ExcludeFromRandomEncounter: ");
        __sb.Append(ExcludeFromRandomEncounter);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
