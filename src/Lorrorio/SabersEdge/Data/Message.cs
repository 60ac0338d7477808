/*
 * Represents an inbox message as a Thrift struct with fourteen fields, plus client-side helpers
 * that interpret them. Read and Write move the fields through a protocol by id, and the setters
 * record presence in __isset. ParseDate turns the ISO date strings into UTC DateTime values.
 * GetLocalizedText picks a title or body from string-keyed maps using the device language mapped
 * through kLocaleCodes. Update merges server-returned state into an instance that views may
 * already hold.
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
  public partial class Message : TAbstractBase, TBase
  {
    /// <summary>
    /// Serves twice: as the code used when the device language is missing from kLocaleCodes, and as
    /// the second key GetLocalizedText tries.
    /// </summary>
    public const string DefaultLocaleCode = "EN-US";

    /// <summary>
    /// Values must match the keys in the localization maps exactly. Maps built by Read use the
    /// default string comparer, which is case-sensitive, so a key of "en-us" would not match.
    /// Chinese and ChineseSimplified both resolve to ZH-CN.
    /// </summary>
    private static readonly Dictionary<UnityEngine.SystemLanguage, string> kLocaleCodes = new Dictionary<UnityEngine.SystemLanguage, string>
    {
      { UnityEngine.SystemLanguage.English, "EN-US" },
      { UnityEngine.SystemLanguage.French, "FR-FR" },
      { UnityEngine.SystemLanguage.German, "DE-DE" },
      { UnityEngine.SystemLanguage.Spanish, "ES-ES" },
      { UnityEngine.SystemLanguage.Italian, "IT-IT" },
      { UnityEngine.SystemLanguage.Portuguese, "PT-BR" },
      { UnityEngine.SystemLanguage.Russian, "RU-RU" },
      { UnityEngine.SystemLanguage.Japanese, "JA-JP" },
      { UnityEngine.SystemLanguage.Korean, "KO-KR" },
      { UnityEngine.SystemLanguage.Chinese, "ZH-CN" },
      { UnityEngine.SystemLanguage.ChineseSimplified, "ZH-CN" },
      { UnityEngine.SystemLanguage.ChineseTraditional, "ZH-TW" }
    };

    /// <summary>
    /// The reception date, or DateTime.MinValue when it is missing or does not parse.
    /// </summary>
    public DateTime ReceptionDate
    {
      // The string is parsed again on every get; nothing is cached.
      get { return ParseDate(ReceptionDateIso); }
    }

    /// <summary>
    /// A message counts as read once the server has stamped a read date on it.
    /// </summary>
    public bool IsRead()
    {
      // Null and empty both count as unread. Any other string counts as read, even one that would
      // not parse as a date.
      return !string.IsNullOrEmpty(ReadDateIso);
    }

    public string GetLocalizedTitle()
    {
      // Returns an empty string when TitleLocalizationMap is null or has no entries.
      return GetLocalizedText(TitleLocalizationMap);
    }

    public string GetLocalizedDescription()
    {
      return GetLocalizedText(MessageLocalizationMap);
    }

    /// <summary>
    /// Takes the state the server returned for this message (read, claimed, expiry), so views
    /// holding this instance see it.
    /// </summary>
    public void Update(Message message)
    {
      // A null reply leaves this instance untouched.
      if (message == null)
      {
        return;
      }

      // These three are copied even when null in the reply, so a reply without a read date makes
      // this message unread again. Going through the setters raises their isset flags. Id, Type,
      // the texts and the icons are left as they were.
      ReadDateIso = message.ReadDateIso;
      Claimed = message.Claimed;
      ExpirationDateIso = message.ExpirationDateIso;
      // A reply without a subscription status keeps the one already held, unlike the three fields
      // above.
      if (message.SubscriptionStatus != null)
      {
        SubscriptionStatus = message.SubscriptionStatus;
      }
    }

    /// <summary>
    /// The text in the device's language, else in English, else the first one given; empty when
    /// there is none.
    /// </summary>
    private static string GetLocalizedText(Dictionary<string, string> texts)
    {
      // The empty-map check also protects the First() call below, which would throw on an empty
      // sequence.
      if (texts == null || texts.Count == 0)
      {
        return string.Empty;
      }

      string code;
      // Example: a French device maps to FR-FR. A language missing from the table, such as Dutch,
      // falls back to EN-US.
      if (!kLocaleCodes.TryGetValue(UnityEngine.Application.systemLanguage, out code))
      {
        code = DefaultLocaleCode;
      }

      string text;
      // The second lookup runs only when the first fails. Example: on a German device with a map
      // holding only EN-US, DE-DE misses and the EN-US text is returned.
      if (texts.TryGetValue(code, out text) || texts.TryGetValue(DefaultLocaleCode, out text))
      {
        return text;
      }

      // When neither key is present, the result is whichever value the dictionary enumerates
      // first. For example, a map holding only IT-IT returns the Italian text on an English
      // device.
      return texts.Values.First();
    }

    private static DateTime ParseDate(string iso)
    {
      DateTime date;
      // AssumeUniversal treats a string without an offset as UTC. AdjustToUniversal converts a
      // string that has an offset, so a time marked +02:00 comes back two hours earlier. Parsing
      // uses the invariant culture, so the device locale does not change the result.
      if (string.IsNullOrEmpty(iso) ||
          !DateTime.TryParse(iso, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AdjustToUniversal | System.Globalization.DateTimeStyles.AssumeUniversal, out date))
      {
        // DateTime.MinValue is the sentinel for missing or unparsable input, so callers test
        // against it rather than catching exceptions.
        return DateTime.MinValue;
      }

      return date;
    }

    private long _id;
    private MessageType _type;
    private long _senderId;
    private long _receiverId;
    private string _receptionDateIso;
    private string _expirationDateIso;
    private string _readDateIso;
    private Dictionary<string, string> _titleLocalizationMap;
    private Dictionary<string, string> _messageLocalizationMap;
    private string _smallIconUrl;
    private string _largeIconUrl;
    private string _giftId;
    private bool _claimed;
    private SubscriptionStatus _subscriptionStatus;

    /// <summary>
    /// Presence flags, one per field, all false on a new instance. They are raised by the setters,
    /// and therefore by Read and Update.
    /// </summary>
    public Isset __isset;

    public long Id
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

    public MessageType Type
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

    public long SenderId
    {
      get
      {
        return _senderId;
      }
      set
      {
        __isset.senderId = true;
        this._senderId = value;
      }
    }

    public long ReceiverId
    {
      get
      {
        return _receiverId;
      }
      set
      {
        __isset.receiverId = true;
        this._receiverId = value;
      }
    }

    public string ReceptionDateIso
    {
      get
      {
        return _receptionDateIso;
      }
      set
      {
        __isset.receptionDateIso = true;
        this._receptionDateIso = value;
      }
    }

    public string ExpirationDateIso
    {
      get
      {
        return _expirationDateIso;
      }
      set
      {
        __isset.expirationDateIso = true;
        this._expirationDateIso = value;
      }
    }

    public string ReadDateIso
    {
      get
      {
        return _readDateIso;
      }
      set
      {
        __isset.readDateIso = true;
        this._readDateIso = value;
      }
    }

    public Dictionary<string, string> TitleLocalizationMap
    {
      get
      {
        return _titleLocalizationMap;
      }
      set
      {
        __isset.titleLocalizationMap = true;
        this._titleLocalizationMap = value;
      }
    }

    public Dictionary<string, string> MessageLocalizationMap
    {
      get
      {
        return _messageLocalizationMap;
      }
      set
      {
        __isset.messageLocalizationMap = true;
        this._messageLocalizationMap = value;
      }
    }

    public string SmallIconUrl
    {
      get
      {
        return _smallIconUrl;
      }
      set
      {
        __isset.smallIconUrl = true;
        this._smallIconUrl = value;
      }
    }

    public string LargeIconUrl
    {
      get
      {
        return _largeIconUrl;
      }
      set
      {
        __isset.largeIconUrl = true;
        this._largeIconUrl = value;
      }
    }

    public string GiftId
    {
      get
      {
        return _giftId;
      }
      set
      {
        __isset.giftId = true;
        this._giftId = value;
      }
    }

    public bool Claimed
    {
      get
      {
        return _claimed;
      }
      set
      {
        __isset.claimed = true;
        this._claimed = value;
      }
    }

    public SubscriptionStatus SubscriptionStatus
    {
      get
      {
        return _subscriptionStatus;
      }
      set
      {
        __isset.subscriptionStatus = true;
        this._subscriptionStatus = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool id;
      public bool type;
      public bool senderId;
      public bool receiverId;
      public bool receptionDateIso;
      public bool expirationDateIso;
      public bool readDateIso;
      public bool titleLocalizationMap;
      public bool messageLocalizationMap;
      public bool smallIconUrl;
      public bool largeIconUrl;
      public bool giftId;
      public bool claimed;
      public bool subscriptionStatus;
    }

    public Message() {
    }

    /// <summary>
    /// Dispatches on field id until the Stop marker. Unknown ids, and known ids arriving with an
    /// unexpected wire type, are skipped. Fields absent from the stream keep their current values.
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
            if (field.Type == TType.I64) {
              Id = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              // The cast accepts any int, so a number with no named MessageType member is kept as
              // an unnamed enum value rather than rejected.
              Type = (MessageType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I64) {
              SenderId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I64) {
              ReceiverId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String) {
              ReceptionDateIso = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.String) {
              ExpirationDateIso = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.String) {
              ReadDateIso = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.Map) {
              {
                // Each occurrence of field 8 starts a new map. Entries are stored through the
                // indexer, so a key repeated in the stream keeps its last value instead of
                // throwing.
                TitleLocalizationMap = new Dictionary<string, string>();
                TMap _map1 = iprot.ReadMapBegin();
                for( int _i2 = 0; _i2 < _map1.Count; ++_i2)
                {
                  string _key3;
                  string _val4;
                  _key3 = iprot.ReadString();
                  _val4 = iprot.ReadString();
                  TitleLocalizationMap[_key3] = _val4;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.Map) {
              {
                // Same handling as the title map: a new map per occurrence, and the last value
                // wins for a repeated key.
                MessageLocalizationMap = new Dictionary<string, string>();
                TMap _map5 = iprot.ReadMapBegin();
                for( int _i6 = 0; _i6 < _map5.Count; ++_i6)
                {
                  string _key7;
                  string _val8;
                  _key7 = iprot.ReadString();
                  _val8 = iprot.ReadString();
                  MessageLocalizationMap[_key7] = _val8;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.String) {
              SmallIconUrl = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.String) {
              LargeIconUrl = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.String) {
              GiftId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.Bool) {
              Claimed = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.Struct) {
              // The nested struct is decoded into a new SubscriptionStatus object, replacing any
              // previous one.
              SubscriptionStatus = new SubscriptionStatus();
              SubscriptionStatus.Read(iprot);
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
    /// Id, Type, SenderId, ReceiverId and Claimed are written every time, as 0 or false when never
    /// assigned. Every other field is written only when it is non-null and flagged as set.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Message");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "id";
      field.Type = TType.I64;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(Id);
      oprot.WriteFieldEnd();
      field.Name = "type";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      // The enum travels as its underlying int, the inverse of the cast in Read.
      oprot.WriteI32((int)Type);
      oprot.WriteFieldEnd();
      field.Name = "senderId";
      field.Type = TType.I64;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(SenderId);
      oprot.WriteFieldEnd();
      field.Name = "receiverId";
      field.Type = TType.I64;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(ReceiverId);
      oprot.WriteFieldEnd();
      if (ReceptionDateIso != null && __isset.receptionDateIso) {
        field.Name = "receptionDateIso";
        field.Type = TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ReceptionDateIso);
        oprot.WriteFieldEnd();
      }
      if (ExpirationDateIso != null && __isset.expirationDateIso) {
        field.Name = "expirationDateIso";
        field.Type = TType.String;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ExpirationDateIso);
        oprot.WriteFieldEnd();
      }
      if (ReadDateIso != null && __isset.readDateIso) {
        field.Name = "readDateIso";
        field.Type = TType.String;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ReadDateIso);
        oprot.WriteFieldEnd();
      }
      if (TitleLocalizationMap != null && __isset.titleLocalizationMap) {
        field.Name = "titleLocalizationMap";
        field.Type = TType.Map;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        {
          // The pair count comes from the dictionary. Each entry is written as a key followed by
          // its value, in the dictionary's enumeration order.
          oprot.WriteMapBegin(new TMap(TType.String, TType.String, TitleLocalizationMap.Count));
          foreach (string _iter9 in TitleLocalizationMap.Keys)
          {
            oprot.WriteString(_iter9);
            oprot.WriteString(TitleLocalizationMap[_iter9]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (MessageLocalizationMap != null && __isset.messageLocalizationMap) {
        field.Name = "messageLocalizationMap";
        field.Type = TType.Map;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.String, MessageLocalizationMap.Count));
          foreach (string _iter10 in MessageLocalizationMap.Keys)
          {
            oprot.WriteString(_iter10);
            oprot.WriteString(MessageLocalizationMap[_iter10]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (SmallIconUrl != null && __isset.smallIconUrl) {
        field.Name = "smallIconUrl";
        field.Type = TType.String;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(SmallIconUrl);
        oprot.WriteFieldEnd();
      }
      if (LargeIconUrl != null && __isset.largeIconUrl) {
        field.Name = "largeIconUrl";
        field.Type = TType.String;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(LargeIconUrl);
        oprot.WriteFieldEnd();
      }
      if (GiftId != null && __isset.giftId) {
        field.Name = "giftId";
        field.Type = TType.String;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(GiftId);
        oprot.WriteFieldEnd();
      }
      // Claimed is written without an isset check, so an unset value is sent as false.
      field.Name = "claimed";
      field.Type = TType.Bool;
      field.ID = 13;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(Claimed);
      oprot.WriteFieldEnd();
      if (SubscriptionStatus != null && __isset.subscriptionStatus) {
        field.Name = "subscriptionStatus";
        field.Type = TType.Struct;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        SubscriptionStatus.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("Message(");
      bool __first = true;
      // Value-typed fields are printed whenever their flag is set. Reference-typed fields below
      // also require a non-null value.
      if (__isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (__isset.type) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Type: ");
        __sb.Append(Type);
      }
      if (__isset.senderId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SenderId: ");
        __sb.Append(SenderId);
      }
      if (__isset.receiverId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ReceiverId: ");
        __sb.Append(ReceiverId);
      }
      if (ReceptionDateIso != null && __isset.receptionDateIso) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ReceptionDateIso: ");
        __sb.Append(ReceptionDateIso);
      }
      if (ExpirationDateIso != null && __isset.expirationDateIso) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ExpirationDateIso: ");
        __sb.Append(ExpirationDateIso);
      }
      if (ReadDateIso != null && __isset.readDateIso) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ReadDateIso: ");
        __sb.Append(ReadDateIso);
      }
      if (TitleLocalizationMap != null && __isset.titleLocalizationMap) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TitleLocalizationMap: ");
        __sb.Append(TitleLocalizationMap);
      }
      if (MessageLocalizationMap != null && __isset.messageLocalizationMap) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MessageLocalizationMap: ");
        __sb.Append(MessageLocalizationMap);
      }
      if (SmallIconUrl != null && __isset.smallIconUrl) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SmallIconUrl: ");
        __sb.Append(SmallIconUrl);
      }
      if (LargeIconUrl != null && __isset.largeIconUrl) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LargeIconUrl: ");
        __sb.Append(LargeIconUrl);
      }
      if (GiftId != null && __isset.giftId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("GiftId: ");
        __sb.Append(GiftId);
      }
      if (__isset.claimed) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Claimed: ");
        __sb.Append(Claimed);
      }
      if (SubscriptionStatus != null && __isset.subscriptionStatus) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SubscriptionStatus: ");
        __sb.Append(SubscriptionStatus);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
