/*
 * Carries two optional strings, Facebook_token as field 1 and Platform as field 2, and reads and
 * writes them as a Thrift struct. Each setter flags its field in __isset, and Read assigns through
 * those setters, so only fields actually found in the input become flagged. Write and ToString
 * include a field only when it is flagged and non-null. An untouched instance therefore serializes
 * to an empty struct holding just the Stop marker.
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
  public partial class ServiceRequestMigrate : TAbstractBase, TBase
  {
    private string _facebook_token;
    private string _platform;

    /// <summary>
    /// The default value leaves every flag false, so a new instance reports no fields set until a
    /// setter or Read assigns one.
    /// </summary>
    public Isset __isset;

    public string Facebook_token
    {
      get
      {
        return _facebook_token;
      }
      set
      {
        __isset.facebook_token = true;
        this._facebook_token = value;
      }
    }

    public string Platform
    {
      get
      {
        return _platform;
      }
      set
      {
        __isset.platform = true;
        this._platform = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool facebook_token;
      public bool platform;
    }

    public ServiceRequestMigrate() {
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
        // Fields are matched by numeric ID, not by name, so their arrival order does not matter,
        // and a later duplicate ID overwrites the earlier value.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.String) {
              Facebook_token = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              Platform = iprot.ReadString();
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
      TStruct struc = new TStruct("ServiceRequestMigrate");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Field ID 1 must stay aligned with case 1 in Read; changing either one alone would make a
      // write-then-read round trip lose the value.
      if (Facebook_token != null && __isset.facebook_token) {
        field.Name = "facebook_token";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Facebook_token);
        oprot.WriteFieldEnd();
      }
      if (Platform != null && __isset.platform) {
        field.Name = "platform";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Platform);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ServiceRequestMigrate(");
      bool __first = true;
      if (Facebook_token != null && __isset.facebook_token) {
        // __first controls comma placement: with only Platform set to x the output is
        // ServiceRequestMigrate(Platform: x), and with both set it is
        // ServiceRequestMigrate(Facebook_token: a, Platform: x).
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Facebook_token: ");
        __sb.Append(Facebook_token);
      }
      if (Platform != null && __isset.platform) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Platform: ");
        __sb.Append(Platform);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
