/*
 * Holds a grid configuration: an id and a list of per-face configurations, carried over Thrift as
 * fields 1 and 2. Read creates each GridFaceConfiguration and lets it read its own fields from the
 * same protocol. Write hands each element to that element's Write in turn. Both fields are
 * reference types, emitted only when flagged and non-null.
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
  public partial class GridConfiguration : TAbstractBase, TBase, IComponent
  {
    private string _id;
    /// <summary>
    /// Null until set or read; the constructor creates no list.
    /// </summary>
    private List<GridFaceConfiguration> _faceConfigurations;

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

    public List<GridFaceConfiguration> FaceConfigurations
    {
      get
      {
        return _faceConfigurations;
      }
      set
      {
        __isset.faceConfigurations = true;
        this._faceConfigurations = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool id;
      public bool faceConfigurations;
    }

    public GridConfiguration() {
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
            if (field.Type == TType.List) {
              {
                // Each time field 2 appears, a fresh list replaces any earlier one. One element is
                // then read per entry of the header count, so a count of 0 leaves an empty but
                // flagged list.
                FaceConfigurations = new List<GridFaceConfiguration>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  GridFaceConfiguration _elem3;
                  _elem3 = new GridFaceConfiguration();
                  // The element reads its whole struct, which moves the shared protocol past it
                  // before the next element starts.
                  _elem3.Read(iprot);
                  FaceConfigurations.Add(_elem3);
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
      TStruct struc = new TStruct("GridConfiguration");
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
      if (FaceConfigurations != null && __isset.faceConfigurations) {
        field.Name = "faceConfigurations";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          // The header states Struct elements and the current Count, and exactly that many element
          // writes follow. A list of 2 faces writes a header of 2, then two nested structs.
          oprot.WriteListBegin(new TList(TType.Struct, FaceConfigurations.Count));
          foreach (GridFaceConfiguration _iter4 in FaceConfigurations)
          {
            _iter4.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("GridConfiguration(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (FaceConfigurations != null && __isset.faceConfigurations) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FaceConfigurations: ");
        // The list is passed to StringBuilder.Append(object), so its own ToString text appears
        // here rather than its elements.
        __sb.Append(FaceConfigurations);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
