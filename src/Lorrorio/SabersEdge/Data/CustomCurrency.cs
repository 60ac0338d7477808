/*
 * Names a currency by id and tracking name and points to its look through CurrencyVisualId. It
 * carries these three strings over a Thrift protocol. The CurrencyVisual property resolves that id
 * through PartialHelper.GetComponent on first use and keeps the result. Each string is written and
 * printed only when it is non-null and flagged by its setter.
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
  public partial class CustomCurrency : TAbstractBase, TBase, IComponent
  {
    /// <summary>
    /// Cache for the visual lookup. It is filled only by a non-null result.
    /// </summary>
    private CurrencyVisual _currencyVisual;

    public CurrencyVisual CurrencyVisual
    {
      // Because of ??, the lookup is retried for as long as it returns null, so a visual that
      // becomes available later is still found. Once found it is kept, even if CurrencyVisualId
      // changes afterwards.
      get { return _currencyVisual ?? (_currencyVisual = PartialHelper.GetComponent<CurrencyVisual>(CurrencyVisualId)); }
    }

    private string _id;
    private string _trackingName;
    private string _currencyVisualId;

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

    public string TrackingName
    {
      get
      {
        return _trackingName;
      }
      set
      {
        __isset.trackingName = true;
        this._trackingName = value;
      }
    }

    public string CurrencyVisualId
    {
      get
      {
        return _currencyVisualId;
      }
      set
      {
        __isset.currencyVisualId = true;
        this._currencyVisualId = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool id;
      public bool trackingName;
      public bool currencyVisualId;
    }

    public CustomCurrency() {
    }

    /// <summary>
    /// Reads the three string fields with ids 1 to 3. Other ids, and these ids carrying a
    /// non-string type, are skipped. Reading does not clear a CurrencyVisual already cached.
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
              TrackingName = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              CurrencyVisualId = iprot.ReadString();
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
    /// Fields that are null or unflagged are left out, so an object with nothing set writes only
    /// the Stop marker.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("CustomCurrency");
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
      if (TrackingName != null && __isset.trackingName) {
        field.Name = "trackingName";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(TrackingName);
        oprot.WriteFieldEnd();
      }
      if (CurrencyVisualId != null && __isset.currencyVisualId) {
        field.Name = "currencyVisualId";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(CurrencyVisualId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Prints only the fields Write would send. For example, it gives CustomCurrency(Id: gold) when
    /// only Id is set.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("CustomCurrency(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (TrackingName != null && __isset.trackingName) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TrackingName: ");
        __sb.Append(TrackingName);
      }
      if (CurrencyVisualId != null && __isset.currencyVisualId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CurrencyVisualId: ");
        __sb.Append(CurrencyVisualId);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
