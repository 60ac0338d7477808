/*
 * Holds one leaderboard-style entry (an id, a player name, a rank and victory points) and reads
 * and writes it as a Thrift struct. Property setters raise __isset flags. Write emits the two
 * strings only when they are non-null and flagged, and writes both integers on every call. Read
 * assigns by field ID and skips unknown or mistyped fields.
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
  public partial class PlayerRanking : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private string _playerName;
    private int _rank;
    private int _victoryPoints;

    /// <summary>
    /// Presence flags, all false on a new instance. They are raised by the setters and never
    /// lowered here.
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

    public int Rank
    {
      get
      {
        return _rank;
      }
      set
      {
        __isset.rank = true;
        this._rank = value;
      }
    }

    public int VictoryPoints
    {
      get
      {
        return _victoryPoints;
      }
      set
      {
        __isset.victoryPoints = true;
        this._victoryPoints = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool id;
      public bool playerName;
      public bool rank;
      public bool victoryPoints;
    }

    public PlayerRanking() {
    }

    /// <summary>
    /// Assigns fields by ID 1 to 4 through the setters, so each flag is raised only for a field
    /// that arrived with its expected type. Any other field is skipped whole, and the loop stops at
    /// the Stop marker.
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
              PlayerName = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              Rank = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              VictoryPoints = iprot.ReadI32();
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
      TStruct struc = new TStruct("PlayerRanking");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // A null or never-assigned Id is omitted, so the reader keeps whatever Id it held, with its
      // flag unchanged.
      if (Id != null && __isset.id) {
        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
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
      // Rank and VictoryPoints are written without a flag check. An unset instance sends 0 for
      // both, and the reader then reports them as set.
      field.Name = "rank";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Rank);
      oprot.WriteFieldEnd();
      field.Name = "victoryPoints";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(VictoryPoints);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Shows each field only when its flag is set, and the strings only when they are also
    /// non-null; __first controls the comma separators.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("PlayerRanking(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (PlayerName != null && __isset.playerName) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PlayerName: ");
        __sb.Append(PlayerName);
      }
      if (__isset.rank) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Rank: ");
        __sb.Append(Rank);
      }
      if (__isset.victoryPoints) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("VictoryPoints: ");
        __sb.Append(VictoryPoints);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
