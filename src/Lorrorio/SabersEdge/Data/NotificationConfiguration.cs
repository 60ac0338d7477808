/*
 * Carries notification settings read from a Thrift stream: an id, a list of comeback
 * notifications, single energy and free-loot notifications, and a world banner duration. It
 * implements IComponent, the constraint PartialHelper places on lookups, so it can be requested by
 * id through that helper. Read decodes fields 1 to 5 and hands each nested description to
 * NotificationDescription.Read. Write emits the fields in id order, skipping reference fields that
 * are null or unset, and ToString lists what is set.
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
  public partial class NotificationConfiguration : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private List<NotificationDescription> _comebackNotifications;
    private NotificationDescription _energyNotification;
    private NotificationDescription _freeLootNotification;
    private int _worldBannerDuration;

    /// <summary>
    /// Each setter raises its flag, and a field absent from the stream keeps its default and a
    /// false flag. Write and ToString use these flags to leave out reference fields that were never
    /// assigned.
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

    public List<NotificationDescription> ComebackNotifications
    {
      get
      {
        return _comebackNotifications;
      }
      set
      {
        __isset.comebackNotifications = true;
        this._comebackNotifications = value;
      }
    }

    public NotificationDescription EnergyNotification
    {
      get
      {
        return _energyNotification;
      }
      set
      {
        __isset.energyNotification = true;
        this._energyNotification = value;
      }
    }

    public NotificationDescription FreeLootNotification
    {
      get
      {
        return _freeLootNotification;
      }
      set
      {
        __isset.freeLootNotification = true;
        this._freeLootNotification = value;
      }
    }

    public int WorldBannerDuration
    {
      get
      {
        return _worldBannerDuration;
      }
      set
      {
        __isset.worldBannerDuration = true;
        this._worldBannerDuration = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool id;
      public bool comebackNotifications;
      public bool energyNotification;
      public bool freeLootNotification;
      public bool worldBannerDuration;
    }

    /// <summary>
    /// Unlike Messages, no list is created here: ComebackNotifications stays null until it is set
    /// or read.
    /// </summary>
    public NotificationConfiguration() {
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
                // A new list is built on each read of field 2, replacing any previous one. An
                // empty list on the wire still leaves a non-null empty list and a true flag.
                ComebackNotifications = new List<NotificationDescription>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  NotificationDescription _elem3;
                  _elem3 = new NotificationDescription();
                  // Each element consumes its own nested struct from the stream, up to and
                  // including its stop marker, before the loop reads the next.
                  _elem3.Read(iprot);
                  ComebackNotifications.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              // A fresh instance is created before reading, so an earlier description in this
              // field is replaced rather than updated in place.
              EnergyNotification = new NotificationDescription();
              EnergyNotification.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct) {
              FreeLootNotification = new NotificationDescription();
              FreeLootNotification.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            // The duration is read only when tagged as a 32-bit integer. Any other type is
            // skipped, and WorldBannerDuration keeps its previous value.
            if (field.Type == TType.I32) {
              WorldBannerDuration = iprot.ReadI32();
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
      TStruct struc = new TStruct("NotificationConfiguration");
      oprot.WriteStructBegin(struc);
      // One TField is reused for every field; Name, Type and ID are reassigned before each
      // WriteFieldBegin.
      TField field = new TField();
      if (Id != null && __isset.id) {
        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      if (ComebackNotifications != null && __isset.comebackNotifications) {
        field.Name = "comebackNotifications";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          // The list header carries the element type and count, then each description writes
          // itself as a nested struct in list order.
          oprot.WriteListBegin(new TList(TType.Struct, ComebackNotifications.Count));
          foreach (NotificationDescription _iter4 in ComebackNotifications)
          {
            _iter4.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (EnergyNotification != null && __isset.energyNotification) {
        field.Name = "energyNotification";
        field.Type = TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        EnergyNotification.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (FreeLootNotification != null && __isset.freeLootNotification) {
        field.Name = "freeLootNotification";
        field.Type = TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        FreeLootNotification.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // worldBannerDuration has no flag or null check here, so it is written as 0 even when it was
      // never set.
      field.Name = "worldBannerDuration";
      field.Type = TType.I32;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(WorldBannerDuration);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("NotificationConfiguration(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (ComebackNotifications != null && __isset.comebackNotifications) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ComebackNotifications: ");
        // Appending a List<T> uses its ToString, which yields the type name rather than the
        // descriptions it holds.
        __sb.Append(ComebackNotifications);
      }
      if (EnergyNotification != null && __isset.energyNotification) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EnergyNotification: ");
        // The nested descriptions are rendered through their own ToString.
        __sb.Append(EnergyNotification);
      }
      if (FreeLootNotification != null && __isset.freeLootNotification) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FreeLootNotification: ");
        __sb.Append(FreeLootNotification);
      }
      // Only the flag guards the int, so a duration of 0 that was explicitly set or read still
      // appears.
      if (__isset.worldBannerDuration) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("WorldBannerDuration: ");
        __sb.Append(WorldBannerDuration);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
