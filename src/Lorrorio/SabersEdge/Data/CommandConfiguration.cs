/*
 * Holds one configuration record, with a string Id, three double modifiers and one int, and moves
 * it to and from a Thrift protocol. Setters raise matching flags in __isset, and Read assigns
 * through them, so the flags show which fields were decoded. Write emits Id only when it is
 * flagged and non-null, but always emits the other four fields, sending unset ones as zero.
 * ToString prints only flagged fields.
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
  public partial class CommandConfiguration : TAbstractBase, TBase, IComponent
  {
    /// <summary>
    /// Defaults are null, 0.0 and 0; the getters cannot tell these from explicit zeros, hence the
    /// flags.
    /// </summary>
    private string _id;
    private double _criticalHitModifier;
    private double _fumbleHitModifier;
    private double _exoticHealPercentage;
    private int _exoticXenolithDamage;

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

    public double CriticalHitModifier
    {
      get
      {
        return _criticalHitModifier;
      }
      set
      {
        __isset.criticalHitModifier = true;
        this._criticalHitModifier = value;
      }
    }

    public double FumbleHitModifier
    {
      get
      {
        return _fumbleHitModifier;
      }
      set
      {
        __isset.fumbleHitModifier = true;
        this._fumbleHitModifier = value;
      }
    }

    public double ExoticHealPercentage
    {
      get
      {
        return _exoticHealPercentage;
      }
      set
      {
        __isset.exoticHealPercentage = true;
        this._exoticHealPercentage = value;
      }
    }

    /// <summary>
    /// The only 32-bit integer field. It is read and written as I32, so a value sent as a double is
    /// skipped on read rather than converted.
    /// </summary>
    public int ExoticXenolithDamage
    {
      get
      {
        return _exoticXenolithDamage;
      }
      set
      {
        __isset.exoticXenolithDamage = true;
        this._exoticXenolithDamage = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool id;
      public bool criticalHitModifier;
      public bool fumbleHitModifier;
      public bool exoticHealPercentage;
      public bool exoticXenolithDamage;
    }

    public CommandConfiguration() {
    }

    /// <summary>
    /// Fields missing from the input keep their previous values and flags, so reusing an instance
    /// across reads can combine data from both. A repeated ID overwrites the earlier value.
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
            if (field.Type == TType.Double) {
              CriticalHitModifier = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Double) {
              FumbleHitModifier = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Double) {
              ExoticHealPercentage = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            // Only I32 is accepted here. For example, field 5 sent as Double is consumed and
            // dropped, leaving ExoticXenolithDamage and its flag as they were.
            if (field.Type == TType.I32) {
              ExoticXenolithDamage = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs are skipped whole so the following fields stay aligned.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Field IDs 1 to 5 are the wire contract with Read; changing them breaks data already encoded.
    /// The four numeric fields are written unconditionally, so a receiving Read flags all of them.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("CommandConfiguration");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // A set-but-null Id is omitted, just like an unset one, and the reader then leaves Id null
      // with its flag false.
      if (Id != null && __isset.id) {
        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      field.Name = "criticalHitModifier";
      field.Type = TType.Double;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(CriticalHitModifier);
      oprot.WriteFieldEnd();
      field.Name = "fumbleHitModifier";
      field.Type = TType.Double;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(FumbleHitModifier);
      oprot.WriteFieldEnd();
      field.Name = "exoticHealPercentage";
      field.Type = TType.Double;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(ExoticHealPercentage);
      oprot.WriteFieldEnd();
      field.Name = "exoticXenolithDamage";
      field.Type = TType.I32;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(ExoticXenolithDamage);
      oprot.WriteFieldEnd();
      // The Stop marker ends the reader's field loop; without it the reader would run on into
      // whatever follows.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Prints only flagged fields, in ID order. With only ExoticXenolithDamage = 40 set the result
    /// is "CommandConfiguration(ExoticXenolithDamage: 40)"; with nothing set it is
    /// "CommandConfiguration()".
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("CommandConfiguration(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (__isset.criticalHitModifier) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CriticalHitModifier: ");
        __sb.Append(CriticalHitModifier);
      }
      if (__isset.fumbleHitModifier) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FumbleHitModifier: ");
        __sb.Append(FumbleHitModifier);
      }
      if (__isset.exoticHealPercentage) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ExoticHealPercentage: ");
        __sb.Append(ExoticHealPercentage);
      }
      if (__isset.exoticXenolithDamage) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ExoticXenolithDamage: ");
        __sb.Append(ExoticXenolithDamage);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
