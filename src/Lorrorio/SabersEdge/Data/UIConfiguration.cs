/*
 * Holds an id, two double values, an integer value and a list of stats type info ids, with Thrift
 * serialization and on-demand resolution of those ids into StatsTypeInfo objects. Read fills each
 * property through its setter, raising the matching isset flag. Write always emits the three
 * numeric fields but emits Id and the id list only when they are non-null and flagged.
 * StatsTypeInfos resolves StatsTypeInfoIds through PartialHelper.GetList on first use, and
 * GetStatsTypeInfo searches that resolved list.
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
  public partial class UIConfiguration : TAbstractBase, TBase, IComponent
  {
    private List<StatsTypeInfo> _statsTypeInfos;

    public List<StatsTypeInfo> StatsTypeInfos
    {
      // The ?? keeps the first non-null list. A null result is requested again on the next read,
      // and a kept list does not follow later assignments to StatsTypeInfoIds.
      get { return _statsTypeInfos ?? (_statsTypeInfos = PartialHelper.GetList<StatsTypeInfo>(StatsTypeInfoIds)); }
    }

    /// <summary>
    /// The first info of the given stat type, or null.
    /// </summary>
    public StatsTypeInfo GetStatsTypeInfo(StatsType statsType)
    {
      // Each call goes through StatsTypeInfos, so the first call also triggers the lookup and
      // caching above. When no list results, the call returns null instead of throwing.
      return StatsTypeInfos == null ? null : StatsTypeInfos.FirstOrDefault(info => info.StatsType == statsType);
    }

    private string _id;
    private double _tooltipPressDelay;
    private double _tooltipPressScreenWidthRatioSensibility;
    private int _healthSeparatorValue;
    private List<string> _statsTypeInfoIds;

    /// <summary>
    /// Holds one flag per wire field, all false on a new instance. The numeric flags matter only to
    /// ToString, because Write sends those fields regardless.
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

    public double TooltipPressDelay
    {
      get
      {
        return _tooltipPressDelay;
      }
      set
      {
        __isset.tooltipPressDelay = true;
        this._tooltipPressDelay = value;
      }
    }

    public double TooltipPressScreenWidthRatioSensibility
    {
      get
      {
        return _tooltipPressScreenWidthRatioSensibility;
      }
      set
      {
        __isset.tooltipPressScreenWidthRatioSensibility = true;
        this._tooltipPressScreenWidthRatioSensibility = value;
      }
    }

    public int HealthSeparatorValue
    {
      get
      {
        return _healthSeparatorValue;
      }
      set
      {
        __isset.healthSeparatorValue = true;
        this._healthSeparatorValue = value;
      }
    }

    public List<string> StatsTypeInfoIds
    {
      get
      {
        return _statsTypeInfoIds;
      }
      set
      {
        __isset.statsTypeInfoIds = true;
        this._statsTypeInfoIds = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool id;
      public bool tooltipPressDelay;
      public bool tooltipPressScreenWidthRatioSensibility;
      public bool healthSeparatorValue;
      public bool statsTypeInfoIds;
    }

    public UIConfiguration() {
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
            // Fields 2 and 3 must arrive as doubles and field 4 as I32. Any other type is skipped,
            // and the property keeps its earlier value and flag.
            if (field.Type == TType.Double) {
              TooltipPressDelay = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Double) {
              TooltipPressScreenWidthRatioSensibility = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              HealthSeparatorValue = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.List) {
              {
                // A new list replaces any earlier one, so a repeated field 5 keeps only the last
                // list read.
                StatsTypeInfoIds = new List<string>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  string _elem3;
                  _elem3 = iprot.ReadString();
                  StatsTypeInfoIds.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            // Ids this type does not handle are skipped whole, including any nested structures, so
            // the loop stays aligned with the stream.
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("UIConfiguration");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Id is left out when null even if flagged, because assigning null through the setter still
      // raises the flag.
      if (Id != null && __isset.id) {
        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      // From here through field 4 nothing is conditional. A new instance writes tooltipPressDelay
      // 0, tooltipPressScreenWidthRatioSensibility 0 and healthSeparatorValue 0, and a reader then
      // sees all three flagged.
      field.Name = "tooltipPressDelay";
      field.Type = TType.Double;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(TooltipPressDelay);
      oprot.WriteFieldEnd();
      field.Name = "tooltipPressScreenWidthRatioSensibility";
      field.Type = TType.Double;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(TooltipPressScreenWidthRatioSensibility);
      oprot.WriteFieldEnd();
      field.Name = "healthSeparatorValue";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(HealthSeparatorValue);
      oprot.WriteFieldEnd();
      // The ids are written as strings in list order after a header that gives the count, matching
      // the loop in Read.
      if (StatsTypeInfoIds != null && __isset.statsTypeInfoIds) {
        field.Name = "statsTypeInfoIds";
        field.Type = TType.List;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, StatsTypeInfoIds.Count));
          foreach (string _iter4 in StatsTypeInfoIds)
          {
            oprot.WriteString(_iter4);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("UIConfiguration(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      // The numeric fields print only when flagged, so ToString can leave out values that Write
      // still sends.
      if (__isset.tooltipPressDelay) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TooltipPressDelay: ");
        __sb.Append(TooltipPressDelay);
      }
      if (__isset.tooltipPressScreenWidthRatioSensibility) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TooltipPressScreenWidthRatioSensibility: ");
        __sb.Append(TooltipPressScreenWidthRatioSensibility);
      }
      if (__isset.healthSeparatorValue) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("HealthSeparatorValue: ");
        __sb.Append(HealthSeparatorValue);
      }
      if (StatsTypeInfoIds != null && __isset.statsTypeInfoIds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("StatsTypeInfoIds: ");
        // List<T>.ToString gives the type name, so this shows that a list is present, not the ids
        // in it.
        __sb.Append(StatsTypeInfoIds);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
