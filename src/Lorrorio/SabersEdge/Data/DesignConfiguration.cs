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
  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class DesignConfiguration : TAbstractBase, TBase
  {
    private Dictionary<int, ConfigurationItem> _configurationItems;

    public Isset __isset;

    public Dictionary<int, ConfigurationItem> ConfigurationItems
    {
      get
      {
        return _configurationItems;
      }
      set
      {
        __isset.configurationItems = true;
        this._configurationItems = value;
      }
    }

    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool configurationItems;
    }

    public DesignConfiguration()
    {
    }

    public DesignConfiguration(Dictionary<int, ConfigurationItem> configurationItems)
    {
      this.ConfigurationItems = configurationItems;
    }

    public int GetXpForNextLevel(int currentLevel)
    {
      ConfigurationItem item;
      ConfigurationItems.TryGetValue(currentLevel + 1, out item);
      return item.ExperienceNeeded;
    }

    public int GetXpReward(int encounterLevelRating)
    {
      ConfigurationItem item;
      ConfigurationItems.TryGetValue(encounterLevelRating, out item);
      return item.EncounterExperienceReward;
    }

    public int GetDoubloonsReward(int encounterLevelRating)
    {
      ConfigurationItem item;
      ConfigurationItems.TryGetValue(encounterLevelRating, out item);
      return item.EncounterDoubloonReward;
    }

    public int GetRequiredReputationPointsForRank(int rank)
    {
      ConfigurationItem item;
      ConfigurationItems.TryGetValue(rank, out item);
      return item.ReputationPoints;
    }

    public int GetTotalReputationForRank(int currentRank)
    {
      return ConfigurationItems.Where(obj => obj.Key <= currentRank).Select(item => item.Value.ReputationPoints).Sum();
    }

    public int GetCharacterPower(int level)
    {
      ConfigurationItem item;
      ConfigurationItems.TryGetValue(level, out item);
      return item.CharacterPower;
    }

    public double GetItemLevelPowerModifier(int level)
    {
      ConfigurationItem item;
      ConfigurationItems.TryGetValue(level, out item);
      return item.MinimumGearPower;
    }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.Map) {
              {
                ConfigurationItems = new Dictionary<int, ConfigurationItem>();
                TMap _map84 = iprot.ReadMapBegin();
                for( int _i85 = 0; _i85 < _map84.Count; ++_i85)
                {
                  int _key86;
                  ConfigurationItem _val87;
                  _key86 = iprot.ReadI32();
                  _val87 = new ConfigurationItem();
                  _val87.Read(iprot);
                  ConfigurationItems[_key86] = _val87;
                }
                iprot.ReadMapEnd();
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
      TStruct struc = new TStruct("DesignConfiguration");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (ConfigurationItems != null) {
        field.Name = "configurationItems";
        field.Type = TType.Map;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, ConfigurationItems.Count));
          foreach (int _iter88 in ConfigurationItems.Keys)
          {
            oprot.WriteI32(_iter88);
            ConfigurationItems[_iter88].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder _sb = new StringBuilder("DesignConfiguration(");
      bool __first = true;
      if (ConfigurationItems != null && __isset.configurationItems) {
        if(!__first) { _sb.Append(", "); }
        __first = false;
        _sb.Append("ConfigurationItems: ");
        _sb.Append(ConfigurationItems);
      }
      _sb.Append(")");
      return _sb.ToString();
    }
  }

}
