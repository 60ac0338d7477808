/*
 * Holds the display data of a character skin as four optional strings (a title localization key, a
 * prefab path and two portrait references) and moves them over a Thrift protocol.
 * LoadCharacterModelMenu derives a resource path from PrefabPath and asks Unity's Resources system
 * for it, so it depends on PrefabPath having been set, for example by Read. Serialization follows
 * the flag pattern: setters mark __isset, and Write and ToString skip unflagged or null fields.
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
  public partial class CharacterSkin : TAbstractBase, TBase
  {
    /// <summary>
    /// Appended to PrefabPath to form the menu resource name. Changing it changes which asset every
    /// menu load looks for.
    /// </summary>
    public const string MenuModelSuffix = "_menu";

    /// <summary>
    /// The menu variant of this skin's model (PrefabPath + "_menu") from the resources shipped with
    /// the game, or null.
    /// </summary>
    public UnityEngine.Object LoadCharacterModelMenu()
    {
      // Example: a PrefabPath of "Skins/Knight" loads "Skins/Knight_menu". If PrefabPath is null,
      // C# concatenation yields just "_menu". Resources.Load returns null when no asset has that
      // path.
      return UnityEngine.Resources.Load(PrefabPath + MenuModelSuffix);
    }

    private string _titleLocKey;
    private string _prefabPath;
    private string _cameoPortrait;
    private string _gachaPortrait;

    /// <summary>
    /// Records which of the four strings were assigned. The defaults are all false, so a freshly
    /// constructed skin writes no fields.
    /// </summary>
    public Isset __isset;

    public string TitleLocKey
    {
      get
      {
        return _titleLocKey;
      }
      set
      {
        __isset.titleLocKey = true;
        this._titleLocKey = value;
      }
    }

    public string PrefabPath
    {
      get
      {
        return _prefabPath;
      }
      set
      {
        __isset.prefabPath = true;
        this._prefabPath = value;
      }
    }

    public string CameoPortrait
    {
      get
      {
        return _cameoPortrait;
      }
      set
      {
        __isset.cameoPortrait = true;
        this._cameoPortrait = value;
      }
    }

    public string GachaPortrait
    {
      get
      {
        return _gachaPortrait;
      }
      set
      {
        __isset.gachaPortrait = true;
        this._gachaPortrait = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool titleLocKey;
      public bool prefabPath;
      public bool cameoPortrait;
      public bool gachaPortrait;
    }

    public CharacterSkin() {
    }

    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        // Each pass reads one field header. The loop ends only at the Stop marker that Write
        // places after the last field.
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.String) {
              TitleLocKey = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              PrefabPath = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              CameoPortrait = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              // As in the other string cases, assignment goes through the setter, so the field's
              // __isset flag becomes true.
              GachaPortrait = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            // Unknown field ids are skipped, so data carrying extra fields still reads.
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("CharacterSkin");
      oprot.WriteStructBegin(struc);
      // A single TField is reused; each block below sets Name, Type and ID before writing its
      // header.
      TField field = new TField();
      if (TitleLocKey != null && __isset.titleLocKey) {
        field.Name = "titleLocKey";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(TitleLocKey);
        oprot.WriteFieldEnd();
      }
      // PrefabPath is left out when null even if its flag is set. A reader then sees it as absent
      // and leaves its own PrefabPath untouched.
      if (PrefabPath != null && __isset.prefabPath) {
        field.Name = "prefabPath";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(PrefabPath);
        oprot.WriteFieldEnd();
      }
      if (CameoPortrait != null && __isset.cameoPortrait) {
        field.Name = "cameoPortrait";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(CameoPortrait);
        oprot.WriteFieldEnd();
      }
      if (GachaPortrait != null && __isset.gachaPortrait) {
        field.Name = "gachaPortrait";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(GachaPortrait);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("CharacterSkin(");
      // __first puts a separator before every field after the first one printed.
      bool __first = true;
      if (TitleLocKey != null && __isset.titleLocKey) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TitleLocKey: ");
        __sb.Append(TitleLocKey);
      }
      if (PrefabPath != null && __isset.prefabPath) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PrefabPath: ");
        __sb.Append(PrefabPath);
      }
      if (CameoPortrait != null && __isset.cameoPortrait) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CameoPortrait: ");
        __sb.Append(CameoPortrait);
      }
      if (GachaPortrait != null && __isset.gachaPortrait) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("GachaPortrait: ");
        __sb.Append(GachaPortrait);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
