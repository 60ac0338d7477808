/*
 * Groups three ordered lists of DialogueElement (start, battle and end) and moves them to and from
 * a Thrift protocol. Each list item is a nested struct that reads and writes itself, so Read and
 * Write here only frame the lists and hand each item its turn. Setting a list marks its __isset
 * flag. Write and ToString include a list only when it is both flagged and non-null.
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
  public partial class EncounterDialogue : TAbstractBase, TBase
  {
    private List<DialogueElement> _startDialogue;
    private List<DialogueElement> _battleDialogue;
    private List<DialogueElement> _endDialogue;

    /// <summary>
    /// One flag per list; a list assigned null still counts as set but is omitted from Write.
    /// </summary>
    public Isset __isset;

    public List<DialogueElement> StartDialogue
    {
      get
      {
        return _startDialogue;
      }
      set
      {
        __isset.startDialogue = true;
        this._startDialogue = value;
      }
    }

    public List<DialogueElement> BattleDialogue
    {
      get
      {
        return _battleDialogue;
      }
      set
      {
        __isset.battleDialogue = true;
        this._battleDialogue = value;
      }
    }

    public List<DialogueElement> EndDialogue
    {
      get
      {
        return _endDialogue;
      }
      set
      {
        __isset.endDialogue = true;
        this._endDialogue = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool startDialogue;
      public bool battleDialogue;
      public bool endDialogue;
    }

    public EncounterDialogue() {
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
            if (field.Type == TType.List) {
              {
                // Each element is built empty and filled by its own Read, which consumes one
                // nested struct. This keeps the loop aligned with the count in the list header:
                // three entries on the wire give three items in wire order.
                StartDialogue = new List<DialogueElement>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  DialogueElement _elem3;
                  _elem3 = new DialogueElement();
                  _elem3.Read(iprot);
                  StartDialogue.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              // A field 1 that is not a list is skipped, leaving StartDialogue and its flag
              // unchanged.
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.List) {
              {
                // Same pattern as the start list; the three cases differ only in field id and
                // target property.
                BattleDialogue = new List<DialogueElement>();
                TList _list4 = iprot.ReadListBegin();
                for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                {
                  DialogueElement _elem6;
                  _elem6 = new DialogueElement();
                  _elem6.Read(iprot);
                  BattleDialogue.Add(_elem6);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.List) {
              {
                EndDialogue = new List<DialogueElement>();
                TList _list7 = iprot.ReadListBegin();
                for( int _i8 = 0; _i8 < _list7.Count; ++_i8)
                {
                  DialogueElement _elem9;
                  _elem9 = new DialogueElement();
                  _elem9.Read(iprot);
                  EndDialogue.Add(_elem9);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Ids other than 1 to 3 are skipped, so data carrying further dialogue sections still
          // loads.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("EncounterDialogue");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // An empty but non-null list is still written as a zero-count list, which Read turns back
      // into an empty list. Null or unflagged lists are left out entirely and come back null.
      if (StartDialogue != null && __isset.startDialogue) {
        field.Name = "startDialogue";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // Declaring Struct elements lets a reader that skips this field step over each item. A
          // null item in the list throws at the Write call below.
          oprot.WriteListBegin(new TList(TType.Struct, StartDialogue.Count));
          foreach (DialogueElement _iter10 in StartDialogue)
          {
            _iter10.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (BattleDialogue != null && __isset.battleDialogue) {
        field.Name = "battleDialogue";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, BattleDialogue.Count));
          foreach (DialogueElement _iter11 in BattleDialogue)
          {
            _iter11.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (EndDialogue != null && __isset.endDialogue) {
        field.Name = "endDialogue";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, EndDialogue.Count));
          foreach (DialogueElement _iter12 in EndDialogue)
          {
            _iter12.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // The Stop marker lets a reader's loop end after however many of the three lists were
      // written.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Each list is appended through List.ToString, so the text names the list type rather than
    /// showing the dialogue lines.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("EncounterDialogue(");
      bool __first = true;
      if (StartDialogue != null && __isset.startDialogue) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("StartDialogue: ");
        __sb.Append(StartDialogue);
      }
      if (BattleDialogue != null && __isset.battleDialogue) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BattleDialogue: ");
        __sb.Append(BattleDialogue);
      }
      if (EndDialogue != null && __isset.endDialogue) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EndDialogue: ");
        __sb.Append(EndDialogue);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
