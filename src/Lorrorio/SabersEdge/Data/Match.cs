/*
 * Carries one matchmaking entry as a Thrift struct: a player id and a name, an integer reputation
 * level and a list of CharacterItem structs. Read decodes the fields by id and builds the
 * character list by calling CharacterItem.Read once per element. Write encodes them in id order
 * and hands each element to CharacterItem.Write. Setters mark presence in __isset, which Write and
 * ToString check before emitting the strings and the list. MatchmakingResponse reads and writes
 * lists of these.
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
  public partial class Match : TAbstractBase, TBase
  {
    private string _playerId;
    private string _playerName;
    private int _reputationLevel;
    /// <summary>
    /// Starts null. Characters therefore stays null until it is assigned or field 4 is read.
    /// </summary>
    private List<CharacterItem> _characters;

    /// <summary>
    /// Presence flags, one per field. A new instance starts with all of them false, and only the
    /// property setters raise them.
    /// </summary>
    public Isset __isset;

    public string PlayerId
    {
      get
      {
        return _playerId;
      }
      set
      {
        __isset.playerId = true;
        this._playerId = value;
      }
    }

    public string PlayerName
    {
      get
      {
        return _playerName;
      }
      set
      {
        __isset.playerName = true;
        this._playerName = value;
      }
    }

    public int ReputationLevel
    {
      get
      {
        return _reputationLevel;
      }
      set
      {
        __isset.reputationLevel = true;
        this._reputationLevel = value;
      }
    }

    public List<CharacterItem> Characters
    {
      get
      {
        return _characters;
      }
      set
      {
        __isset.characters = true;
        this._characters = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool playerId;
      public bool playerName;
      public bool reputationLevel;
      public bool characters;
    }

    /// <summary>
    /// Leaves the strings and Characters null, ReputationLevel 0 and every isset flag false.
    /// </summary>
    public Match() {
    }

    /// <summary>
    /// Unknown ids and mismatched wire types are skipped. Fields missing from the stream keep their
    /// current values.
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
              PlayerId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              PlayerName = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              ReputationLevel = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.List) {
              {
                // A new list is created each time field 4 arrives, so it replaces any earlier list
                // rather than extending it. Setting it through the property raises the characters
                // flag even when the wire list turns out to be empty.
                Characters = new List<CharacterItem>();
                TList _list1 = iprot.ReadListBegin();
                // The element count comes from the list header. A count of 0 leaves Characters as
                // an empty, non-null list.
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  CharacterItem _elem3;
                  _elem3 = new CharacterItem();
                  // Each element reads its own nested struct up to that struct's Stop marker,
                  // which leaves the protocol positioned at the next element.
                  _elem3.Read(iprot);
                  Characters.Add(_elem3);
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
      TStruct struc = new TStruct("Match");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (PlayerId != null && __isset.playerId) {
        field.Name = "playerId";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(PlayerId);
        oprot.WriteFieldEnd();
      }
      if (PlayerName != null && __isset.playerName) {
        field.Name = "playerName";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(PlayerName);
        oprot.WriteFieldEnd();
      }
      // ReputationLevel is written with no isset check, so an unset value goes out as 0.
      field.Name = "reputationLevel";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(ReputationLevel);
      oprot.WriteFieldEnd();
      if (Characters != null && __isset.characters) {
        field.Name = "characters";
        field.Type = TType.List;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
          // The header declares struct elements and Characters.Count. A reader loops exactly that
          // many times, so the count must match the elements written below.
          oprot.WriteListBegin(new TList(TType.Struct, Characters.Count));
          foreach (CharacterItem _iter4 in Characters)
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
      StringBuilder __sb = new StringBuilder("Match(");
      bool __first = true;
      if (PlayerId != null && __isset.playerId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PlayerId: ");
        __sb.Append(PlayerId);
      }
      if (PlayerName != null && __isset.playerName) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PlayerName: ");
        __sb.Append(PlayerName);
      }
      // Only the flag is checked here, because an int cannot be null.
      if (__isset.reputationLevel) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ReputationLevel: ");
        __sb.Append(ReputationLevel);
      }
      if (Characters != null && __isset.characters) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Characters: ");
        __sb.Append(Characters);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
