/*
 * Holds a player's tracking counters, settings flags, strings and collections and converts them to
 * and from the Thrift wire format. Every property setter raises a matching flag in the public
 * __isset struct, and Read assigns through those setters, so a field counts as set after either a
 * direct assignment or a successful decode. Write sends each number and bool field every time, but
 * sends a string, list or map field only when it is both non-null and flagged. ToString prints a
 * field only when its flag is set, and for reference types only when it is also non-null. The
 * constructor starts SfxActivated and MusicActivated as true and flagged; every other field starts
 * at its type's default with its flag clear.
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
  public partial class PlayerTrackingItem : TAbstractBase, TBase
  {
    /// <summary>
    /// Backing fields for the numeric and bool properties start at 0 or false, except the two sound
    /// flags the constructor sets. Write emits all of them whether or not their __isset flag is
    /// set.
    /// </summary>
    private double _nbMinPlayed;
    private int _nbFocusActions;
    private int _nbComboActions;
    private int _nbWeaponFusioned;
    private int _nbRandomEncounters;
    private int _nbEncountersCompleted;
    /// <summary>
    /// Null until assigned. Write and ToString skip it while it is null, even if its flag is set.
    /// </summary>
    private string _lastMainEncounterId;
    private int _totalHardCurrencyPurchased;
    private int _totalSoftCurrencyPurchased;
    private int _totalSoftCurrencyGained;
    private int _nbGachaLoot;
    private int _nbGachaCommonItemLoot;
    private int _nbGachaEpicItemLoot;
    private int _nbGachaLegendaryLoot;
    private int _nbGachaLootSinceLastCharacter;
    private int _nbGiftSent;
    private bool _sfxActivated;
    private bool _musicActivated;
    private bool _peekActivated;
    private int _rateMeNotificationIndex;
    private int _sessionCount;
    private int _sessionCountSinceLastFacebookReminder;
    /// <summary>
    /// From here on the collection fields start null. Read replaces each one with a fresh instance
    /// when its field arrives on the wire, and Write omits any that is still null.
    /// </summary>
    private List<string> _iapPurchasedAtLeastOnce;
    private string _lastLootTime;
    private List<string> _trackedTutorialSteps;
    private Dictionary<string, int> _purchaseCountPerLootPack;
    private List<IAPTracking> _purchasedIAPs;
    private Dictionary<string, string> _lastEncountersCompleted;
    private List<CharacterCrewPosition> _crewPositions;
    private List<CharacterCrewPosition> _sideQuestCrewPositions;
    private List<PromotionTracking> _trackedPromotions;

    /// <summary>
    /// Public, so callers can read or clear a flag directly. Clearing a reference field's flag
    /// keeps Write and ToString from emitting it. Clearing a numeric or bool flag only hides the
    /// value from ToString, because Write sends those values regardless.
    /// </summary>
    public Isset __isset;

    /// <summary>
    /// Every property follows the same pattern. The getter returns the backing field without
    /// checking __isset, and the setter raises the matching flag before storing the value. The flag
    /// is raised even when the assigned value equals the default, so setting NbMinPlayed to 0 still
    /// marks it as set.
    /// </summary>
    public double NbMinPlayed
    {
      get
      {
        return _nbMinPlayed;
      }
      set
      {
        __isset.nbMinPlayed = true;
        this._nbMinPlayed = value;
      }
    }

    public int NbFocusActions
    {
      get
      {
        return _nbFocusActions;
      }
      set
      {
        __isset.nbFocusActions = true;
        this._nbFocusActions = value;
      }
    }

    public int NbComboActions
    {
      get
      {
        return _nbComboActions;
      }
      set
      {
        __isset.nbComboActions = true;
        this._nbComboActions = value;
      }
    }

    public int NbWeaponFusioned
    {
      get
      {
        return _nbWeaponFusioned;
      }
      set
      {
        __isset.nbWeaponFusioned = true;
        this._nbWeaponFusioned = value;
      }
    }

    public int NbRandomEncounters
    {
      get
      {
        return _nbRandomEncounters;
      }
      set
      {
        __isset.nbRandomEncounters = true;
        this._nbRandomEncounters = value;
      }
    }

    public int NbEncountersCompleted
    {
      get
      {
        return _nbEncountersCompleted;
      }
      set
      {
        __isset.nbEncountersCompleted = true;
        this._nbEncountersCompleted = value;
      }
    }

    /// <summary>
    /// Assigning null still raises the flag. Write and ToString also test for null, so a null value
    /// here is left out of both.
    /// </summary>
    public string LastMainEncounterId
    {
      get
      {
        return _lastMainEncounterId;
      }
      set
      {
        __isset.lastMainEncounterId = true;
        this._lastMainEncounterId = value;
      }
    }

    public int TotalHardCurrencyPurchased
    {
      get
      {
        return _totalHardCurrencyPurchased;
      }
      set
      {
        __isset.totalHardCurrencyPurchased = true;
        this._totalHardCurrencyPurchased = value;
      }
    }

    public int TotalSoftCurrencyPurchased
    {
      get
      {
        return _totalSoftCurrencyPurchased;
      }
      set
      {
        __isset.totalSoftCurrencyPurchased = true;
        this._totalSoftCurrencyPurchased = value;
      }
    }

    public int TotalSoftCurrencyGained
    {
      get
      {
        return _totalSoftCurrencyGained;
      }
      set
      {
        __isset.totalSoftCurrencyGained = true;
        this._totalSoftCurrencyGained = value;
      }
    }

    public int NbGachaLoot
    {
      get
      {
        return _nbGachaLoot;
      }
      set
      {
        __isset.nbGachaLoot = true;
        this._nbGachaLoot = value;
      }
    }

    public int NbGachaCommonItemLoot
    {
      get
      {
        return _nbGachaCommonItemLoot;
      }
      set
      {
        __isset.nbGachaCommonItemLoot = true;
        this._nbGachaCommonItemLoot = value;
      }
    }

    public int NbGachaEpicItemLoot
    {
      get
      {
        return _nbGachaEpicItemLoot;
      }
      set
      {
        __isset.nbGachaEpicItemLoot = true;
        this._nbGachaEpicItemLoot = value;
      }
    }

    public int NbGachaLegendaryLoot
    {
      get
      {
        return _nbGachaLegendaryLoot;
      }
      set
      {
        __isset.nbGachaLegendaryLoot = true;
        this._nbGachaLegendaryLoot = value;
      }
    }

    public int NbGachaLootSinceLastCharacter
    {
      get
      {
        return _nbGachaLootSinceLastCharacter;
      }
      set
      {
        __isset.nbGachaLootSinceLastCharacter = true;
        this._nbGachaLootSinceLastCharacter = value;
      }
    }

    public int NbGiftSent
    {
      get
      {
        return _nbGiftSent;
      }
      set
      {
        __isset.nbGiftSent = true;
        this._nbGiftSent = value;
      }
    }

    /// <summary>
    /// SfxActivated, MusicActivated and PeekActivated travel as Bool fields 17 to 19. The
    /// constructor makes the first two true, while PeekActivated starts false and unflagged.
    /// </summary>
    public bool SfxActivated
    {
      get
      {
        return _sfxActivated;
      }
      set
      {
        __isset.sfxActivated = true;
        this._sfxActivated = value;
      }
    }

    public bool MusicActivated
    {
      get
      {
        return _musicActivated;
      }
      set
      {
        __isset.musicActivated = true;
        this._musicActivated = value;
      }
    }

    public bool PeekActivated
    {
      get
      {
        return _peekActivated;
      }
      set
      {
        __isset.peekActivated = true;
        this._peekActivated = value;
      }
    }

    public int RateMeNotificationIndex
    {
      get
      {
        return _rateMeNotificationIndex;
      }
      set
      {
        __isset.rateMeNotificationIndex = true;
        this._rateMeNotificationIndex = value;
      }
    }

    public int SessionCount
    {
      get
      {
        return _sessionCount;
      }
      set
      {
        __isset.sessionCount = true;
        this._sessionCount = value;
      }
    }

    public int SessionCountSinceLastFacebookReminder
    {
      get
      {
        return _sessionCountSinceLastFacebookReminder;
      }
      set
      {
        __isset.sessionCountSinceLastFacebookReminder = true;
        this._sessionCountSinceLastFacebookReminder = value;
      }
    }

    /// <summary>
    /// The setter stores the caller's list reference itself rather than a copy. Later changes the
    /// caller makes to that list therefore show up here and in the next Write.
    /// </summary>
    public List<string> IapPurchasedAtLeastOnce
    {
      get
      {
        return _iapPurchasedAtLeastOnce;
      }
      set
      {
        __isset.iapPurchasedAtLeastOnce = true;
        this._iapPurchasedAtLeastOnce = value;
      }
    }

    /// <summary>
    /// Kept as a plain string. Nothing in this type parses or checks its format; it is read and
    /// written as an opaque string under field 24.
    /// </summary>
    public string LastLootTime
    {
      get
      {
        return _lastLootTime;
      }
      set
      {
        __isset.lastLootTime = true;
        this._lastLootTime = value;
      }
    }

    public List<string> TrackedTutorialSteps
    {
      get
      {
        return _trackedTutorialSteps;
      }
      set
      {
        __isset.trackedTutorialSteps = true;
        this._trackedTutorialSteps = value;
      }
    }

    /// <summary>
    /// A Dictionary holds each key once. On read, a repeated wire key overwrites the earlier entry
    /// instead of adding a second one.
    /// </summary>
    public Dictionary<string, int> PurchaseCountPerLootPack
    {
      get
      {
        return _purchaseCountPerLootPack;
      }
      set
      {
        __isset.purchaseCountPerLootPack = true;
        this._purchaseCountPerLootPack = value;
      }
    }

    /// <summary>
    /// The elements are IAPTracking structs, and each one reads and writes itself through its own
    /// Read and Write calls on the same protocol.
    /// </summary>
    public List<IAPTracking> PurchasedIAPs
    {
      get
      {
        return _purchasedIAPs;
      }
      set
      {
        __isset.purchasedIAPs = true;
        this._purchasedIAPs = value;
      }
    }

    public Dictionary<string, string> LastEncountersCompleted
    {
      get
      {
        return _lastEncountersCompleted;
      }
      set
      {
        __isset.lastEncountersCompleted = true;
        this._lastEncountersCompleted = value;
      }
    }

    /// <summary>
    /// CrewPositions and SideQuestCrewPositions share the element type CharacterCrewPosition but
    /// use separate wire fields, 29 and 30, so neither list affects the other.
    /// </summary>
    public List<CharacterCrewPosition> CrewPositions
    {
      get
      {
        return _crewPositions;
      }
      set
      {
        __isset.crewPositions = true;
        this._crewPositions = value;
      }
    }

    public List<CharacterCrewPosition> SideQuestCrewPositions
    {
      get
      {
        return _sideQuestCrewPositions;
      }
      set
      {
        __isset.sideQuestCrewPositions = true;
        this._sideQuestCrewPositions = value;
      }
    }

    public List<PromotionTracking> TrackedPromotions
    {
      get
      {
        return _trackedPromotions;
      }
      set
      {
        __isset.trackedPromotions = true;
        this._trackedPromotions = value;
      }
    }


    /// <summary>
    /// Every flag in a struct starts false. The struct is stored by value inside the object, so
    /// copying __isset into a local and changing the copy leaves this object's flags unchanged.
    /// </summary>
    [Serializable]
    public struct Isset {
      public bool nbMinPlayed;
      public bool nbFocusActions;
      public bool nbComboActions;
      public bool nbWeaponFusioned;
      public bool nbRandomEncounters;
      public bool nbEncountersCompleted;
      public bool lastMainEncounterId;
      public bool totalHardCurrencyPurchased;
      public bool totalSoftCurrencyPurchased;
      public bool totalSoftCurrencyGained;
      public bool nbGachaLoot;
      public bool nbGachaCommonItemLoot;
      public bool nbGachaEpicItemLoot;
      public bool nbGachaLegendaryLoot;
      public bool nbGachaLootSinceLastCharacter;
      public bool nbGiftSent;
      public bool sfxActivated;
      public bool musicActivated;
      public bool peekActivated;
      public bool rateMeNotificationIndex;
      public bool sessionCount;
      public bool sessionCountSinceLastFacebookReminder;
      public bool iapPurchasedAtLeastOnce;
      public bool lastLootTime;
      public bool trackedTutorialSteps;
      public bool purchaseCountPerLootPack;
      public bool purchasedIAPs;
      public bool lastEncountersCompleted;
      public bool crewPositions;
      public bool sideQuestCrewPositions;
      public bool trackedPromotions;
    }

    /// <summary>
    /// Only these two fields get a non-default start. Because their flags are raised too, a fresh
    /// instance prints them in ToString, and a Read that lacks fields 17 or 18 leaves them true and
    /// flagged.
    /// </summary>
    public PlayerTrackingItem() {
      this._sfxActivated = true;
      this.__isset.sfxActivated = true;
      this._musicActivated = true;
      this.__isset.musicActivated = true;
    }

    /// <summary>
    /// Decodes one struct by reading field headers until the Stop marker. A known ID is accepted
    /// only when its wire type matches the expected type; otherwise the value is skipped and the
    /// property keeps whatever it held. Fields that never appear are left untouched, so reading
    /// into a used instance merges into it rather than resetting it.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        // Stop marks the end of the struct. Without this break the loop would keep reading field
        // headers past it.
        if (field.Type == TType.Stop) { 
          break;
        }
        // Dispatch uses the numeric ID only and never consults the field name. A field therefore
        // stays compatible across renames as long as its ID and type hold.
        switch (field.ID)
        {
          // Example: a field with ID 1 and type Double sets NbMinPlayed and its flag. The same ID
          // arriving as I32 goes to Skip instead, leaving NbMinPlayed and its flag as they were.
          case 1:
            if (field.Type == TType.Double) {
              NbMinPlayed = iprot.ReadDouble();
            } else { 
              // Skip consumes the whole value of the mismatched type, so the stream stays aligned
              // on the next field header.
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              NbFocusActions = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              NbComboActions = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              NbWeaponFusioned = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              NbRandomEncounters = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32) {
              NbEncountersCompleted = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.String) {
              LastMainEncounterId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.I32) {
              TotalHardCurrencyPurchased = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.I32) {
              TotalSoftCurrencyPurchased = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.I32) {
              TotalSoftCurrencyGained = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.I32) {
              NbGachaLoot = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.I32) {
              NbGachaCommonItemLoot = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.I32) {
              NbGachaEpicItemLoot = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.I32) {
              NbGachaLegendaryLoot = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == TType.I32) {
              NbGachaLootSinceLastCharacter = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == TType.I32) {
              NbGiftSent = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // The assignment goes through the setter, so a decoded false replaces the constructor's
          // true and keeps the flag set.
          case 17:
            if (field.Type == TType.Bool) {
              SfxActivated = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 18:
            if (field.Type == TType.Bool) {
              MusicActivated = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 19:
            if (field.Type == TType.Bool) {
              PeekActivated = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 20:
            if (field.Type == TType.I32) {
              RateMeNotificationIndex = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 21:
            if (field.Type == TType.I32) {
              SessionCount = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 22:
            if (field.Type == TType.I32) {
              SessionCountSinceLastFacebookReminder = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 23:
            // A new list is allocated before reading, which discards any earlier contents. An
            // empty wire list still yields an empty, non-null list with its flag set.
            if (field.Type == TType.List) {
              {
                IapPurchasedAtLeastOnce = new List<string>();
                // The list header carries the element count, and the loop reads exactly that many
                // strings before closing the list.
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  string _elem3;
                  _elem3 = iprot.ReadString();
                  IapPurchasedAtLeastOnce.Add(_elem3);
                }
                // Closing the list leaves the protocol positioned for ReadFieldEnd.
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 24:
            if (field.Type == TType.String) {
              LastLootTime = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 25:
            if (field.Type == TType.List) {
              {
                TrackedTutorialSteps = new List<string>();
                TList _list4 = iprot.ReadListBegin();
                for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                {
                  string _elem6;
                  _elem6 = iprot.ReadString();
                  TrackedTutorialSteps.Add(_elem6);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 26:
            // Map entries are read as a key followed by its value, Count times.
            if (field.Type == TType.Map) {
              {
                PurchaseCountPerLootPack = new Dictionary<string, int>();
                TMap _map7 = iprot.ReadMapBegin();
                for( int _i8 = 0; _i8 < _map7.Count; ++_i8)
                {
                  string _key9;
                  int _val10;
                  _key9 = iprot.ReadString();
                  _val10 = iprot.ReadI32();
                  // The indexer overwrites rather than throws. Example: if the wire sends pack A
                  // with 2 and then pack A with 5, the dictionary ends with A mapped to 5 and a
                  // Count of 1.
                  PurchaseCountPerLootPack[_key9] = _val10;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 27:
            if (field.Type == TType.List) {
              {
                // Each element is a nested struct. A fresh IAPTracking reads its own fields from
                // the same protocol, up to its own Stop marker, before the next element begins.
                PurchasedIAPs = new List<IAPTracking>();
                TList _list11 = iprot.ReadListBegin();
                for( int _i12 = 0; _i12 < _list11.Count; ++_i12)
                {
                  IAPTracking _elem13;
                  _elem13 = new IAPTracking();
                  _elem13.Read(iprot);
                  PurchasedIAPs.Add(_elem13);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 28:
            if (field.Type == TType.Map) {
              {
                // Both keys and values of this map are strings, so each entry takes two ReadString
                // calls; a repeated key keeps the last value.
                LastEncountersCompleted = new Dictionary<string, string>();
                TMap _map14 = iprot.ReadMapBegin();
                for( int _i15 = 0; _i15 < _map14.Count; ++_i15)
                {
                  string _key16;
                  string _val17;
                  _key16 = iprot.ReadString();
                  _val17 = iprot.ReadString();
                  LastEncountersCompleted[_key16] = _val17;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 29:
            if (field.Type == TType.List) {
              {
                // Built the same way as PurchasedIAPs: a fresh list whose CharacterCrewPosition
                // elements each read themselves from the protocol.
                CrewPositions = new List<CharacterCrewPosition>();
                TList _list18 = iprot.ReadListBegin();
                for( int _i19 = 0; _i19 < _list18.Count; ++_i19)
                {
                  CharacterCrewPosition _elem20;
                  _elem20 = new CharacterCrewPosition();
                  _elem20.Read(iprot);
                  CrewPositions.Add(_elem20);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 30:
            if (field.Type == TType.List) {
              {
                SideQuestCrewPositions = new List<CharacterCrewPosition>();
                TList _list21 = iprot.ReadListBegin();
                for( int _i22 = 0; _i22 < _list21.Count; ++_i22)
                {
                  CharacterCrewPosition _elem23;
                  _elem23 = new CharacterCrewPosition();
                  _elem23.Read(iprot);
                  SideQuestCrewPositions.Add(_elem23);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 31:
            if (field.Type == TType.List) {
              {
                // Replaces any earlier TrackedPromotions list with the decoded elements, each read
                // through PromotionTracking.Read.
                TrackedPromotions = new List<PromotionTracking>();
                TList _list24 = iprot.ReadListBegin();
                for( int _i25 = 0; _i25 < _list24.Count; ++_i25)
                {
                  PromotionTracking _elem26;
                  _elem26 = new PromotionTracking();
                  _elem26.Read(iprot);
                  TrackedPromotions.Add(_elem26);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // IDs this reader does not handle are skipped, so the remaining fields can still be
          // parsed.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Called after every field, including skipped ones, so each ReadFieldBegin is matched by a
        // ReadFieldEnd.
        iprot.ReadFieldEnd();
      }
      // Pairs with the ReadStructBegin at the top and closes the struct.
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Encodes the object as one struct in ascending ID order. The numeric and bool fields (IDs 1
    /// to 6 and 8 to 22) are written every time, so an unassigned counter goes out as 0 and a
    /// reader will then mark it as set. String, list and map fields are written only when non-null
    /// and flagged. The struct ends with the Stop marker that Read's loop depends on.
    /// </summary>
    public void Write(TProtocol oprot) {
      // The struct name is handed to the protocol; Read never checks it.
      TStruct struc = new TStruct("PlayerTrackingItem");
      oprot.WriteStructBegin(struc);
      // A single TField is reused for every field. Each block overwrites Name, Type and ID before
      // WriteFieldBegin, so every new block must set all three.
      TField field = new TField();
      field.Name = "nbMinPlayed";
      field.Type = TType.Double;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(NbMinPlayed);
      oprot.WriteFieldEnd();
      field.Name = "nbFocusActions";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(NbFocusActions);
      oprot.WriteFieldEnd();
      field.Name = "nbComboActions";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(NbComboActions);
      oprot.WriteFieldEnd();
      field.Name = "nbWeaponFusioned";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(NbWeaponFusioned);
      oprot.WriteFieldEnd();
      field.Name = "nbRandomEncounters";
      field.Type = TType.I32;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(NbRandomEncounters);
      oprot.WriteFieldEnd();
      field.Name = "nbEncountersCompleted";
      field.Type = TType.I32;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(NbEncountersCompleted);
      oprot.WriteFieldEnd();
      // The field is sent only when it is both flagged and non-null; if either condition fails, it
      // is omitted.
      if (LastMainEncounterId != null && __isset.lastMainEncounterId) {
        field.Name = "lastMainEncounterId";
        field.Type = TType.String;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(LastMainEncounterId);
        oprot.WriteFieldEnd();
      }
      field.Name = "totalHardCurrencyPurchased";
      field.Type = TType.I32;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(TotalHardCurrencyPurchased);
      oprot.WriteFieldEnd();
      field.Name = "totalSoftCurrencyPurchased";
      field.Type = TType.I32;
      field.ID = 9;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(TotalSoftCurrencyPurchased);
      oprot.WriteFieldEnd();
      field.Name = "totalSoftCurrencyGained";
      field.Type = TType.I32;
      field.ID = 10;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(TotalSoftCurrencyGained);
      oprot.WriteFieldEnd();
      field.Name = "nbGachaLoot";
      field.Type = TType.I32;
      field.ID = 11;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(NbGachaLoot);
      oprot.WriteFieldEnd();
      field.Name = "nbGachaCommonItemLoot";
      field.Type = TType.I32;
      field.ID = 12;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(NbGachaCommonItemLoot);
      oprot.WriteFieldEnd();
      field.Name = "nbGachaEpicItemLoot";
      field.Type = TType.I32;
      field.ID = 13;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(NbGachaEpicItemLoot);
      oprot.WriteFieldEnd();
      field.Name = "nbGachaLegendaryLoot";
      field.Type = TType.I32;
      field.ID = 14;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(NbGachaLegendaryLoot);
      oprot.WriteFieldEnd();
      field.Name = "nbGachaLootSinceLastCharacter";
      field.Type = TType.I32;
      field.ID = 15;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(NbGachaLootSinceLastCharacter);
      oprot.WriteFieldEnd();
      field.Name = "nbGiftSent";
      field.Type = TType.I32;
      field.ID = 16;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(NbGiftSent);
      oprot.WriteFieldEnd();
      field.Name = "sfxActivated";
      field.Type = TType.Bool;
      field.ID = 17;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(SfxActivated);
      oprot.WriteFieldEnd();
      field.Name = "musicActivated";
      field.Type = TType.Bool;
      field.ID = 18;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(MusicActivated);
      oprot.WriteFieldEnd();
      field.Name = "peekActivated";
      field.Type = TType.Bool;
      field.ID = 19;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(PeekActivated);
      oprot.WriteFieldEnd();
      field.Name = "rateMeNotificationIndex";
      field.Type = TType.I32;
      field.ID = 20;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(RateMeNotificationIndex);
      oprot.WriteFieldEnd();
      field.Name = "sessionCount";
      field.Type = TType.I32;
      field.ID = 21;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(SessionCount);
      oprot.WriteFieldEnd();
      field.Name = "sessionCountSinceLastFacebookReminder";
      field.Type = TType.I32;
      field.ID = 22;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(SessionCountSinceLastFacebookReminder);
      oprot.WriteFieldEnd();
      if (IapPurchasedAtLeastOnce != null && __isset.iapPurchasedAtLeastOnce) {
        field.Name = "iapPurchasedAtLeastOnce";
        field.Type = TType.List;
        field.ID = 23;
        oprot.WriteFieldBegin(field);
        {
          // The header states the element type and count before the elements, so the count must
          // match the strings that follow. Changing the list during this foreach makes its
          // enumerator throw.
          oprot.WriteListBegin(new TList(TType.String, IapPurchasedAtLeastOnce.Count));
          foreach (string _iter27 in IapPurchasedAtLeastOnce)
          {
            oprot.WriteString(_iter27);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (LastLootTime != null && __isset.lastLootTime) {
        field.Name = "lastLootTime";
        field.Type = TType.String;
        field.ID = 24;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(LastLootTime);
        oprot.WriteFieldEnd();
      }
      if (TrackedTutorialSteps != null && __isset.trackedTutorialSteps) {
        field.Name = "trackedTutorialSteps";
        field.Type = TType.List;
        field.ID = 25;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, TrackedTutorialSteps.Count));
          foreach (string _iter28 in TrackedTutorialSteps)
          {
            oprot.WriteString(_iter28);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (PurchaseCountPerLootPack != null && __isset.purchaseCountPerLootPack) {
        field.Name = "purchaseCountPerLootPack";
        field.Type = TType.Map;
        field.ID = 26;
        oprot.WriteFieldBegin(field);
        {
          // The map header declares a String key type, an I32 value type and the entry count
          // before the key/value pairs.
          oprot.WriteMapBegin(new TMap(TType.String, TType.I32, PurchaseCountPerLootPack.Count));
          // Iterates the keys and looks each value up again. The order follows the dictionary's
          // enumeration, and Read does not depend on it.
          foreach (string _iter29 in PurchaseCountPerLootPack.Keys)
          {
            oprot.WriteString(_iter29);
            oprot.WriteI32(PurchaseCountPerLootPack[_iter29]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // An empty list that is flagged is still written with a zero count, and Read turns it back
      // into an empty, non-null list.
      if (PurchasedIAPs != null && __isset.purchasedIAPs) {
        field.Name = "purchasedIAPs";
        field.Type = TType.List;
        field.ID = 27;
        oprot.WriteFieldBegin(field);
        {
          // The elements are written as nested structs, each ending with its own Stop marker.
          oprot.WriteListBegin(new TList(TType.Struct, PurchasedIAPs.Count));
          foreach (IAPTracking _iter30 in PurchasedIAPs)
          {
            _iter30.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Both the key and value types are declared as String, which matches the two ReadString
      // calls Read makes per entry.
      if (LastEncountersCompleted != null && __isset.lastEncountersCompleted) {
        field.Name = "lastEncountersCompleted";
        field.Type = TType.Map;
        field.ID = 28;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.String, LastEncountersCompleted.Count));
          foreach (string _iter31 in LastEncountersCompleted.Keys)
          {
            oprot.WriteString(_iter31);
            oprot.WriteString(LastEncountersCompleted[_iter31]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (CrewPositions != null && __isset.crewPositions) {
        field.Name = "crewPositions";
        field.Type = TType.List;
        field.ID = 29;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, CrewPositions.Count));
          foreach (CharacterCrewPosition _iter32 in CrewPositions)
          {
            _iter32.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (SideQuestCrewPositions != null && __isset.sideQuestCrewPositions) {
        field.Name = "sideQuestCrewPositions";
        field.Type = TType.List;
        field.ID = 30;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, SideQuestCrewPositions.Count));
          foreach (CharacterCrewPosition _iter33 in SideQuestCrewPositions)
          {
            _iter33.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (TrackedPromotions != null && __isset.trackedPromotions) {
        field.Name = "trackedPromotions";
        field.Type = TType.List;
        field.ID = 31;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, TrackedPromotions.Count));
          foreach (PromotionTracking _iter34 in TrackedPromotions)
          {
            _iter34.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // The Stop marker ends Read's loop; without it a reader would treat the bytes that follow as
      // more field headers.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Builds a summary listing only flagged fields, in ID order, separated by commas; reference
    /// fields must also be non-null. Example: a fresh instance with only NbGiftSent set to 3 prints
    /// PlayerTrackingItem(NbGiftSent: 3, SfxActivated: True, MusicActivated: True).
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("PlayerTrackingItem(");
      // __first suppresses the separator before the first printed entry, and every later entry is
      // preceded by a comma and a space.
      bool __first = true;
      if (__isset.nbMinPlayed) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("NbMinPlayed: ");
        // StringBuilder.Append(double) formats with the current culture, so the decimal separator
        // can differ between machines.
        __sb.Append(NbMinPlayed);
      }
      if (__isset.nbFocusActions) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("NbFocusActions: ");
        __sb.Append(NbFocusActions);
      }
      if (__isset.nbComboActions) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("NbComboActions: ");
        __sb.Append(NbComboActions);
      }
      if (__isset.nbWeaponFusioned) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("NbWeaponFusioned: ");
        __sb.Append(NbWeaponFusioned);
      }
      if (__isset.nbRandomEncounters) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("NbRandomEncounters: ");
        __sb.Append(NbRandomEncounters);
      }
      if (__isset.nbEncountersCompleted) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("NbEncountersCompleted: ");
        __sb.Append(NbEncountersCompleted);
      }
      if (LastMainEncounterId != null && __isset.lastMainEncounterId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LastMainEncounterId: ");
        __sb.Append(LastMainEncounterId);
      }
      // Numeric fields need only their flag here, unlike Write, which sends them regardless of the
      // flag.
      if (__isset.totalHardCurrencyPurchased) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TotalHardCurrencyPurchased: ");
        __sb.Append(TotalHardCurrencyPurchased);
      }
      if (__isset.totalSoftCurrencyPurchased) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TotalSoftCurrencyPurchased: ");
        __sb.Append(TotalSoftCurrencyPurchased);
      }
      if (__isset.totalSoftCurrencyGained) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TotalSoftCurrencyGained: ");
        __sb.Append(TotalSoftCurrencyGained);
      }
      if (__isset.nbGachaLoot) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("NbGachaLoot: ");
        __sb.Append(NbGachaLoot);
      }
      if (__isset.nbGachaCommonItemLoot) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("NbGachaCommonItemLoot: ");
        __sb.Append(NbGachaCommonItemLoot);
      }
      if (__isset.nbGachaEpicItemLoot) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("NbGachaEpicItemLoot: ");
        __sb.Append(NbGachaEpicItemLoot);
      }
      if (__isset.nbGachaLegendaryLoot) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("NbGachaLegendaryLoot: ");
        __sb.Append(NbGachaLegendaryLoot);
      }
      if (__isset.nbGachaLootSinceLastCharacter) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("NbGachaLootSinceLastCharacter: ");
        __sb.Append(NbGachaLootSinceLastCharacter);
      }
      if (__isset.nbGiftSent) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("NbGiftSent: ");
        __sb.Append(NbGiftSent);
      }
      // Because the constructor flags SfxActivated and MusicActivated, these two entries appear
      // even on a fresh instance.
      if (__isset.sfxActivated) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SfxActivated: ");
        __sb.Append(SfxActivated);
      }
      if (__isset.musicActivated) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MusicActivated: ");
        __sb.Append(MusicActivated);
      }
      if (__isset.peekActivated) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PeekActivated: ");
        __sb.Append(PeekActivated);
      }
      if (__isset.rateMeNotificationIndex) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RateMeNotificationIndex: ");
        __sb.Append(RateMeNotificationIndex);
      }
      if (__isset.sessionCount) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SessionCount: ");
        __sb.Append(SessionCount);
      }
      if (__isset.sessionCountSinceLastFacebookReminder) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SessionCountSinceLastFacebookReminder: ");
        __sb.Append(SessionCountSinceLastFacebookReminder);
      }
      if (IapPurchasedAtLeastOnce != null && __isset.iapPurchasedAtLeastOnce) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("IapPurchasedAtLeastOnce: ");
        // Append(object) calls the collection's ToString, which for List<T> and
        // Dictionary<TKey,TValue> gives the type name rather than the elements.
        __sb.Append(IapPurchasedAtLeastOnce);
      }
      if (LastLootTime != null && __isset.lastLootTime) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LastLootTime: ");
        __sb.Append(LastLootTime);
      }
      if (TrackedTutorialSteps != null && __isset.trackedTutorialSteps) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TrackedTutorialSteps: ");
        __sb.Append(TrackedTutorialSteps);
      }
      if (PurchaseCountPerLootPack != null && __isset.purchaseCountPerLootPack) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PurchaseCountPerLootPack: ");
        __sb.Append(PurchaseCountPerLootPack);
      }
      if (PurchasedIAPs != null && __isset.purchasedIAPs) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PurchasedIAPs: ");
        __sb.Append(PurchasedIAPs);
      }
      if (LastEncountersCompleted != null && __isset.lastEncountersCompleted) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LastEncountersCompleted: ");
        __sb.Append(LastEncountersCompleted);
      }
      if (CrewPositions != null && __isset.crewPositions) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CrewPositions: ");
        __sb.Append(CrewPositions);
      }
      if (SideQuestCrewPositions != null && __isset.sideQuestCrewPositions) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SideQuestCrewPositions: ");
        __sb.Append(SideQuestCrewPositions);
      }
      if (TrackedPromotions != null && __isset.trackedPromotions) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TrackedPromotions: ");
        __sb.Append(TrackedPromotions);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
