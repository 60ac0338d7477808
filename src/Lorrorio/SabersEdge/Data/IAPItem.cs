/*
 * Represents one purchasable store item as a Thrift struct: Read fills it from a TProtocol stream
 * and Write emits it, with fields keyed by numeric ID. Every wire field is assigned through a
 * property setter that raises the matching __isset flag, so after Read the flags show which fields
 * arrived in the input. Three getters turn the stored reward, visual and subscription IDs into
 * objects on first access through component lookups and cache the results. ToString prints only
 * flagged fields. Cost, CurrencyCode and FormattedPrice are not part of the wire format.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using Thrift;
using System.Xml.Serialization;
namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// Implements TBase through Read and Write below, so one instance can be read from a stream,
  /// changed through its setters and written back out.
  /// </summary>
  [System.Serializable]
  public class IAPItem : TAbstractBase, TBase, IComponent
  {
    /// <summary>
    /// Caches for the lazily resolved objects. Null means not resolved yet, so a lookup that
    /// returns null is tried again on the next access.
    /// </summary>
    private Reward _reward;
    private IAPVisual _iapVisual;
    private Subscription _subscription;
    /// <summary>
    /// Cost, CurrencyCode and FormattedPrice have no field ID and no Isset flag. Read never fills
    /// them and Write never emits them, so they hold only what other code assigns.
    /// </summary>
    private string _cost;
    private string _currencyCode;
    private string _formattedPrice;
    private string _id;
    private string _SKU;
    private IAPType _type;
    /// <summary>
    /// Backing field for RewardId, the key the Reward getter resolves. _subscriptionId and
    /// _iapVisualId feed the Subscription and IAPVisual getters the same way.
    /// </summary>
    private string _rewardId;
    private bool _canOnlyBePurchasedOnce;
    private bool _visible;
    private string _trackingPrice;
    private string _trackingCurrencyCode;
    private string _subscriptionId;
    private string _iapVisualId;
 
    /// <summary>
    /// Leaves every field at its default and every __isset flag false until Read or the setters
    /// assign values.
    /// </summary>
    public IAPItem()
    {
    }

    public Reward Reward
    {
        get
        {
            // The cache is filled once and never cleared, so assigning a new RewardId after a
            // successful lookup still returns the earlier Reward.
            if (_reward == null)
            {
                // The other two lookups go straight to the ComponentManager singleton, but the
                // reward goes through PartialHelper.
                _reward = PartialHelper.GetComponent<Reward>(RewardId);
            }
            return _reward;
        }
    }

    public IAPVisual IAPVisual
    {
        get
        {
            if (_iapVisual == null)
            {
                // The object is keyed by IapVisualId as it stands at the first successful access.
                // Later changes to that ID are not picked up.
                _iapVisual = SingletonBehaviour<ComponentManager>.Instance.GetComponent<IAPVisual>(IapVisualId);
            }
            return _iapVisual;
        }
    }

    public Subscription Subscription
    {
        get
        {
            if (_subscription == null)
            {
                _subscription = SingletonBehaviour<ComponentManager>.Instance.GetComponent<Subscription>(SubscriptionId);
            }
            return _subscription;
        }
    }

    public string Cost
    {
        get
        {
            return _cost;
        }
        set
        {
            _cost = value;
        }
    }

    public string CurrencyCode
    {
        get
        {
            return _currencyCode;
        }
        set
        {
            _currencyCode = value;
        }
    }

    public string FormattedPrice
    {
        get
        {
            return _formattedPrice;
        }
        set
        {
            _formattedPrice = value;
        }
    }

    /// <summary>
    /// Holds one flag per wire field, raised by its setter. A flag means the field was assigned,
    /// not that it holds a non-default value, so Visible = false still sets visible to true.
    /// </summary>
    [SerializableAttribute]
    public struct Isset {
      public bool id;
      public bool SKU;
      public bool type;
      public bool rewardId;
      public bool canOnlyBePurchasedOnce;
      public bool visible;
      public bool trackingPrice;
      public bool trackingCurrencyCode;
      public bool subscriptionId;
      public bool iapVisualId;
    }

    /// <summary>
    /// Public, and never reset by Read. If an instance is reused, flags from earlier assignments
    /// stay raised alongside those set by the new read.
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
            // The flag is raised even when value is null. A field set to null therefore counts as
            // set here, while Write and ToString still leave it out.
            __isset.id = true;
            _id = value;
        }
    }

    public string SKU
    {
        get
        {
            return _SKU;
        }
        set
        {
            __isset.SKU = true;
            _SKU = value;
        }
    }

    public IAPType Type
    {
        get
        {
            return _type;
        }
        set
        {
            __isset.type = true;
            _type = value;
        }
    }

    public string RewardId
    {
        get
        {
            return _rewardId;
        }
        set
        {
            __isset.rewardId = true;
            _rewardId = value;
        }
    }

    public bool CanOnlyBePurchasedOnce
    {
        get
        {
            return _canOnlyBePurchasedOnce;
        }
        set
        {
            __isset.canOnlyBePurchasedOnce = true;
            _canOnlyBePurchasedOnce = value;
        }
    }

    public bool Visible
    {
        get
        {
            return _visible;
        }
        set
        {
            __isset.visible = true;
            _visible = value;
        }
    }

    public string TrackingPrice
    {
        get
        {
            return _trackingPrice;
        }
        set
        {
            __isset.trackingPrice = true;
            _trackingPrice = value;
        }
    }

    public string TrackingCurrencyCode
    {
        get
        {
            return _trackingCurrencyCode;
        }
        set
        {
            __isset.trackingCurrencyCode = true;
            _trackingCurrencyCode = value;
        }
    }

    public string SubscriptionId
    {
        get
        {
            return _subscriptionId;
        }
        set
        {
            __isset.subscriptionId = true;
            _subscriptionId = value;
        }
    }

    public string IapVisualId
    {
        get
        {
            return _iapVisualId;
        }
        set
        {
            __isset.iapVisualId = true;
            _iapVisualId = value;
        }
    }

    /// <summary>
    /// Reads field headers until the Stop marker and dispatches on field ID. A value is accepted
    /// only when its wire type matches; a wrong type or an unknown ID is skipped, not treated as an
    /// error. IDs 5 to 13 have no case and fall into default. Fields absent from the input keep
    /// whatever value the instance already had.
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
              // Assigning through the property rather than _id is what raises __isset.id.
              Id = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              SKU = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              // The raw 32-bit integer is cast straight to IAPType, so a number with no matching
              // enum member is stored unchanged; for example, 99 becomes (IAPType)99.
              Type = (IAPType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              RewardId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.Bool) {
              CanOnlyBePurchasedOnce = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == TType.Bool) {
              Visible = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == TType.String) {
              TrackingPrice = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == TType.String) {
              TrackingCurrencyCode = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 18:
            if (field.Type == TType.String) {
              SubscriptionId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 19:
            if (field.Type == TType.String) {
              IapVisualId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Each field is closed before the next header is read, skipped ones included, which keeps
        // the protocol in step.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Reuses one TField, overwriting its name, type and ID before each header. Strings are written
    /// only when non-null. Type, canOnlyBePurchasedOnce and visible are always written whether or
    /// not their flags are set, so a fresh instance written and read back arrives with those three
    /// flags raised and the values 0, false and false.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("IAPItem");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Id != null) {
        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      if (SKU != null) {
        field.Name = "SKU";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(SKU);
        oprot.WriteFieldEnd();
      }
      // There is no null or flag check here, so an unassigned Type is sent as the enum's default,
      // integer 0.
      field.Name = "type";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)Type);
      oprot.WriteFieldEnd();
      if (RewardId != null) {
        field.Name = "rewardId";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(RewardId);
        oprot.WriteFieldEnd();
      }
      field.Name = "canOnlyBePurchasedOnce";
      field.Type = TType.Bool;
      field.ID = 14;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(CanOnlyBePurchasedOnce);
      oprot.WriteFieldEnd();
      field.Name = "visible";
      field.Type = TType.Bool;
      field.ID = 15;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(Visible);
      oprot.WriteFieldEnd();
      if (TrackingPrice != null) {
        field.Name = "trackingPrice";
        field.Type = TType.String;
        field.ID = 16;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(TrackingPrice);
        oprot.WriteFieldEnd();
      }
      if (TrackingCurrencyCode != null) {
        field.Name = "trackingCurrencyCode";
        field.Type = TType.String;
        field.ID = 17;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(TrackingCurrencyCode);
        oprot.WriteFieldEnd();
      }
      if (SubscriptionId != null) {
        field.Name = "subscriptionId";
        field.Type = TType.String;
        field.ID = 18;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(SubscriptionId);
        oprot.WriteFieldEnd();
      }
      if (IapVisualId != null) {
        field.Name = "iapVisualId";
        field.Type = TType.String;
        field.ID = 19;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(IapVisualId);
        oprot.WriteFieldEnd();
      }
      // The Stop marker is what ends the Read loop on the receiving side.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Reference fields appear only when non-null and flagged; value fields appear only when
    /// flagged. Output follows wire-ID order. Example: a new item given Id = "a" and Visible =
    /// false prints IAPItem(Id: a, Visible: False).
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("IAPItem(");
      bool __first = true;
      if ((Id != null) && (__isset.id == true)) {
        // __first keeps the separator off the first printed entry, whichever field that turns out
        // to be.
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if ((SKU != null) && (__isset.SKU == true)) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SKU: ");
        __sb.Append(SKU);
      }
      if (__isset.type == true) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Type: ");
        __sb.Append(Type);
      }
      if ((RewardId != null) && (__isset.rewardId == true)) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RewardId: ");
        __sb.Append(RewardId);
      }
      if (__isset.canOnlyBePurchasedOnce == true) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CanOnlyBePurchasedOnce: ");
        __sb.Append(CanOnlyBePurchasedOnce);
      }
      if (__isset.visible == true) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Visible: ");
        __sb.Append(Visible);
      }
      if ((TrackingPrice != null) && (__isset.trackingPrice == true)) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TrackingPrice: ");
        __sb.Append(TrackingPrice);
      }
      if ((TrackingCurrencyCode != null) && (__isset.trackingCurrencyCode == true)) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TrackingCurrencyCode: ");
        __sb.Append(TrackingCurrencyCode);
      }
      if ((SubscriptionId != null) && (__isset.subscriptionId == true)) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SubscriptionId: ");
        __sb.Append(SubscriptionId);
      }
      if ((IapVisualId != null) && (__isset.iapVisualId == true)) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("IapVisualId: ");
        __sb.Append(IapVisualId);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
