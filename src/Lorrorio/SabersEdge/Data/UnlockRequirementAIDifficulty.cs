/*
 * Holds two string ids, one for an encounter and one for an AI difficulty, and moves them through
 * Thrift. Read fills the ids from a protocol, Write emits them, and ToString prints them. Each id
 * setter also raises its flag in __isset, and Write and ToString include an id only when that flag
 * is up and the value is non-null. The Encounter and AIDifficulty properties turn the ids into
 * objects through PartialHelper.GetComponent on first use and then cache them.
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
  public partial class UnlockRequirementAIDifficulty : TAbstractBase, TBase
  {
    private Encounter _encounter;
    private AIDifficulty _aiDifficulty;

    public Encounter Encounter
    {
      // The ?? keeps the first non-null lookup result for the life of the object. A null result is
      // not stored, so the lookup runs again on every access until it returns something.
      get { return _encounter ?? (_encounter = PartialHelper.GetComponent<Encounter>(EncounterId)); }
    }

    public AIDifficulty AIDifficulty
    {
      get { return _aiDifficulty ?? (_aiDifficulty = PartialHelper.GetComponent<AIDifficulty>(AiDifficultyId)); }
    }

    private string _encounterId;
    private string _aiDifficultyId;

    /// <summary>
    /// Records which fields were assigned. A setter raises its flag even when the value assigned is
    /// null, which is why Write also checks for null before writing.
    /// </summary>
    public Isset __isset;

    public string EncounterId
    {
      get
      {
        return _encounterId;
      }
      set
      {
        __isset.encounterId = true;
        this._encounterId = value;
      }
    }

    public string AiDifficultyId
    {
      get
      {
        return _aiDifficultyId;
      }
      set
      {
        __isset.aiDifficultyId = true;
        this._aiDifficultyId = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool encounterId;
      public bool aiDifficultyId;
    }

    public UnlockRequirementAIDifficulty() {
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
        // Field ids 1 and 2 must match the ids Write uses. An unknown id, or a known id carrying a
        // type other than string, is skipped rather than failing the read.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.String) {
              EncounterId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              AiDifficultyId = iprot.ReadString();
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
      TStruct struc = new TStruct("UnlockRequirementAIDifficulty");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // When a field is left out here, a reader keeps its default: the id stays null and its
      // __isset flag stays false.
      if (EncounterId != null && __isset.encounterId) {
        field.Name = "encounterId";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(EncounterId);
        oprot.WriteFieldEnd();
      }
      if (AiDifficultyId != null && __isset.aiDifficultyId) {
        field.Name = "aiDifficultyId";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(AiDifficultyId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("UnlockRequirementAIDifficulty(");
      bool __first = true;
      if (EncounterId != null && __isset.encounterId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EncounterId: ");
        __sb.Append(EncounterId);
      }
      if (AiDifficultyId != null && __isset.aiDifficultyId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("AiDifficultyId: ");
        __sb.Append(AiDifficultyId);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
