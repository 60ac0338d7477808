/*
 * Holds an id plus PrefightBRDFTexturePath and CrewBRDFTexturePath, and moves them to and from a
 * Thrift protocol. All three fields are strings, so Write and ToString include each only when its
 * __isset flag is on and its value is non-null. Read assigns through the setters, which raise
 * those flags.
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
  public partial class EnvironmentsConfiguration : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private string _prefightBRDFTexturePath;
    private string _crewBRDFTexturePath;

    /// <summary>
    /// Flags start false; assigning a property, even to null, turns its flag on.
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

    public string PrefightBRDFTexturePath
    {
      get
      {
        return _prefightBRDFTexturePath;
      }
      set
      {
        __isset.prefightBRDFTexturePath = true;
        this._prefightBRDFTexturePath = value;
      }
    }

    public string CrewBRDFTexturePath
    {
      get
      {
        return _crewBRDFTexturePath;
      }
      set
      {
        __isset.crewBRDFTexturePath = true;
        this._crewBRDFTexturePath = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool id;
      public bool prefightBRDFTexturePath;
      public bool crewBRDFTexturePath;
    }

    public EnvironmentsConfiguration() {
    }

    /// <summary>
    /// Every field expects the String wire type. Anything else under a known id is skipped and
    /// leaves the property as it was, and so are ids beyond 3.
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
              PrefightBRDFTexturePath = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              CrewBRDFTexturePath = iprot.ReadString();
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
      TStruct struc = new TStruct("EnvironmentsConfiguration");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // A flagged null is dropped here, so after a round trip that property reads back as null
      // with its flag false.
      if (Id != null && __isset.id) {
        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      // Path strings are sent exactly as held; nothing here checks what they refer to.
      if (PrefightBRDFTexturePath != null && __isset.prefightBRDFTexturePath) {
        field.Name = "prefightBRDFTexturePath";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(PrefightBRDFTexturePath);
        oprot.WriteFieldEnd();
      }
      if (CrewBRDFTexturePath != null && __isset.crewBRDFTexturePath) {
        field.Name = "crewBRDFTexturePath";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(CrewBRDFTexturePath);
        oprot.WriteFieldEnd();
      }
      // Every field is optional on output, so an object with nothing set writes only the Stop
      // marker. Reading that back gives an object with all flags false.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// With only Id = "env" set, this yields "EnvironmentsConfiguration(Id: env)".
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("EnvironmentsConfiguration(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (PrefightBRDFTexturePath != null && __isset.prefightBRDFTexturePath) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PrefightBRDFTexturePath: ");
        __sb.Append(PrefightBRDFTexturePath);
      }
      if (CrewBRDFTexturePath != null && __isset.crewBRDFTexturePath) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CrewBRDFTexturePath: ");
        __sb.Append(CrewBRDFTexturePath);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
