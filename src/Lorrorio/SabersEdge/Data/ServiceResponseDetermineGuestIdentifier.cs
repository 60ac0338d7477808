/*
 * Carries one optional string, a guest identifier, as field 1 across a Thrift protocol. Its setter
 * raises a flag, Write sends the field only when it is flagged and not null, and Read fills it
 * through the setter while skipping anything else it meets.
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
  public partial class ServiceResponseDetermineGuestIdentifier : TAbstractBase, TBase
  {
    private string _guest_identifier;

    /// <summary>
    /// Set by the setter and never cleared, so a null assignment leaves it true while Write still
    /// skips the null.
    /// </summary>
    public Isset __isset;

    public string Guest_identifier
    {
      get
      {
        return _guest_identifier;
      }
      set
      {
        __isset.guest_identifier = true;
        this._guest_identifier = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool guest_identifier;
    }

    public ServiceResponseDetermineGuestIdentifier() {
    }

    /// <summary>
    /// With no field 1 in the input, or a field 1 that is not a string, Guest_identifier keeps
    /// whatever value it had before.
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
              Guest_identifier = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Every other id is consumed and ignored, which lets extra fields in the input pass
          // through without error.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ServiceResponseDetermineGuestIdentifier");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // An empty string passes both checks and is written, since only null is excluded.
      if (Guest_identifier != null && __isset.guest_identifier) {
        field.Name = "guest_identifier";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Guest_identifier);
        oprot.WriteFieldEnd();
      }
      // Even with no fields written, the stop marker still goes out, so the struct is always
      // properly terminated.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ServiceResponseDetermineGuestIdentifier(");
      bool __first = true;
      if (Guest_identifier != null && __isset.guest_identifier) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Guest_identifier: ");
        __sb.Append(Guest_identifier);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
