/*
 * AchievementData holds an achievement's id, name, three platform id strings and a target count,
 * and moves them to and from a Thrift protocol as fields 1 to 6. Each setter raises its own flag
 * in __isset, and Read goes through the setters, so whatever it reads comes out flagged. Write and
 * ToString treat the two kinds of field differently. The strings are sent or shown only when
 * non-null and flagged, while TargetCompletions is sent on every Write but shown by ToString only
 * once flagged.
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
  public partial class AchievementData : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private string _achievementName;
    private string _googleID;
    private string _amazonID;
    private string _iosID;
    /// <summary>
    /// Being an int, it starts at 0, and 0 is what Write sends when it was never set.
    /// </summary>
    private int _targetCompletions;

    /// <summary>
    /// Public so the flags can be read or copied as a whole; a field's flag is raised by its
    /// setter, also when the value set is null.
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

    public string AchievementName
    {
      get
      {
        return _achievementName;
      }
      set
      {
        __isset.achievementName = true;
        this._achievementName = value;
      }
    }

    public string GoogleID
    {
      get
      {
        return _googleID;
      }
      set
      {
        __isset.googleID = true;
        this._googleID = value;
      }
    }

    public string AmazonID
    {
      get
      {
        return _amazonID;
      }
      set
      {
        __isset.amazonID = true;
        this._amazonID = value;
      }
    }

    public string IosID
    {
      get
      {
        return _iosID;
      }
      set
      {
        __isset.iosID = true;
        this._iosID = value;
      }
    }

    public int TargetCompletions
    {
      get
      {
        return _targetCompletions;
      }
      set
      {
        __isset.targetCompletions = true;
        this._targetCompletions = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool id;
      public bool achievementName;
      public bool googleID;
      public bool amazonID;
      public bool iosID;
      public bool targetCompletions;
    }

    public AchievementData() {
    }

    public void Read (TProtocol iprot)
    {
      TField field;
      // Fields may arrive in any order; each is matched by its id, not by its position.
      iprot.ReadStructBegin();
      // Loops until the Stop marker that Write puts last; fields missing from the stream keep
      // their values and flags from before the call.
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
              AchievementName = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              GoogleID = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              AmazonID = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String) {
              IosID = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            // Field 6 must arrive as a 32-bit integer; any other type is skipped and
            // TargetCompletions stays as it was.
            if (field.Type == TType.I32) {
              TargetCompletions = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            // Ids outside 1 to 6 are skipped whole, nested content included, so data carrying
            // extra fields still reads.
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("AchievementData");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Read matches on the field id, not the name, so the ids here and in Read must stay the
      // same.
      if (Id != null && __isset.id) {
        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      if (AchievementName != null && __isset.achievementName) {
        field.Name = "achievementName";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(AchievementName);
        oprot.WriteFieldEnd();
      }
      if (GoogleID != null && __isset.googleID) {
        field.Name = "googleID";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(GoogleID);
        oprot.WriteFieldEnd();
      }
      if (AmazonID != null && __isset.amazonID) {
        field.Name = "amazonID";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(AmazonID);
        oprot.WriteFieldEnd();
      }
      if (IosID != null && __isset.iosID) {
        field.Name = "iosID";
        field.Type = TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(IosID);
        oprot.WriteFieldEnd();
      }
      // No flag check here: a TargetCompletions never set goes out as 0 and comes back flagged
      // when read.
      field.Name = "targetCompletions";
      field.Type = TType.I32;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(TargetCompletions);
      oprot.WriteFieldEnd();
      // The Stop marker ends the struct for the reader's loop.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("AchievementData(");
      // Tracks whether a separator is needed, so the text reads like "AchievementData(Id: x,
      // TargetCompletions: 3)".
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (AchievementName != null && __isset.achievementName) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("AchievementName: ");
        __sb.Append(AchievementName);
      }
      if (GoogleID != null && __isset.googleID) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("GoogleID: ");
        __sb.Append(GoogleID);
      }
      if (AmazonID != null && __isset.amazonID) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("AmazonID: ");
        __sb.Append(AmazonID);
      }
      if (IosID != null && __isset.iosID) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("IosID: ");
        __sb.Append(IosID);
      }
      // Unlike Write, the count is left out of the text until its flag is raised.
      if (__isset.targetCompletions) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TargetCompletions: ");
        __sb.Append(TargetCompletions);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
