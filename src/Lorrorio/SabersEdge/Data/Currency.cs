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
  public class Currency : TAbstractBase, TBase, IComponent
  {
    private Dictionary<CustomCurrency, int> _customCurrencies;
    private string _id;
    private int _doubloons;
    private int _stones;
    private int _energy;
    private Dictionary<string, int> _customCurrenciesIds;

    public Isset __isset;

    public Dictionary<CustomCurrency, int> CustomCurrencies{
      get
      {
          if (_customCurrencies == null)
          {
              _customCurrencies = new Dictionary<CustomCurrency, int>();
              if (CustomCurrenciesIds != null)
              {
                  foreach (var kvp in CustomCurrenciesIds)
                  {
                      if (kvp.Value > 0)
                      {
                          _customCurrencies.Add(SingletonBehaviour<ComponentManager>.Instance.GetComponent<CustomCurrency>(kvp.Key), kvp.Value);
                      }
                  }
              }
          }

          return _customCurrencies;
      }
      set
      {
          if (value == null)
          {
              _customCurrencies = null;
          }
          else
          {
              _customCurrencies = new Dictionary<CustomCurrency, int>();
              CustomCurrenciesIds = new Dictionary<string, int>();
              foreach (var kvp in value)
              {
                  _customCurrencies.Add(kvp.Key, kvp.Value);
                  CustomCurrenciesIds.Add(kvp.Key.Id, kvp.Value);
              }
          }
      }
    }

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

    public int Doubloons
    {
      get
      {
        return _doubloons;
      }
      set
      {
        __isset.doubloons = true;
        this._doubloons = value;
      }
    }

    public int Stones
    {
      get
      {
        return _stones;
      }
      set
      {
        __isset.stones = true;
        this._stones = value;
      }
    }

    public int Energy
    {
      get
      {
        return _energy;
      }
      set
      {
        __isset.energy = true;
        this._energy = value;
      }
    }

    public Dictionary<string, int> CustomCurrenciesIds
    {
      get
      {
        return _customCurrenciesIds;
      }
      set
      {
        __isset.customCurrenciesIds = true;
        this._customCurrenciesIds = value;
      }
    }

    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool id;
      public bool doubloons;
      public bool stones;
      public bool energy;
      public bool customCurrenciesIds;
    }

    public static Currency Default
    {
      get
      {
        var dc = DataManager.Instance.GameConfiguration.DefaultCurrency;
        return new Currency(dc.Doubloons, dc.Stones, dc.Energy, dc.CustomCurrencies);
      }
    }

    public Currency(int doubloons, int stones, int energy = 0)
    {
        Doubloons = doubloons;
        Stones = stones;
        Energy = energy;
    }

    public Currency(int doubloons, int stones, int energy, Dictionary<CustomCurrency, int> customCurrencies)
    {
        Doubloons = doubloons;
        Stones = stones;
        Energy = energy;
        CustomCurrencies = customCurrencies;
    }

    public Currency()
    {
    }

    public bool HasCustomCurrency()
    {
        return CustomCurrencies.Any(kvp => kvp.Value > 0);
    }

    public override bool Equals(object obj)
    {
        if (obj == null)
        {
            return false;
        }

        Currency c = obj as Currency;
        if ((System.Object)c == null)
        {
            return false;
        }

        var custom = CustomCurrencies;
        var customToCompare = c.CustomCurrencies;
        return Doubloons == c.Doubloons && Stones == c.Stones && c.Energy == Energy 
            && custom.All(kvp => customToCompare.ContainsKey(kvp.Key) ? kvp.Value == customToCompare[kvp.Key] : kvp.Value == 0)
            && customToCompare.All(kvp => custom.ContainsKey(kvp.Key) ? kvp.Value == custom[kvp.Key] : kvp.Value == 0);
    }

    public override int GetHashCode()
    {
        var hash = 101;
        hash = (hash * 13) + Doubloons.GetHashCode();
        hash = (hash * 13) + Stones.GetHashCode();
        hash = (hash * 13) + Energy.GetHashCode();
        foreach (var kvp in CustomCurrencies)
        {
            if (kvp.Value != 0)
            {
                hash ^= (kvp.Key.GetHashCode() * 31) + kvp.Value;
            }
        }
        return hash;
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
            if (field.Type == TType.String) {
              Id = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              Doubloons = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              Stones = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              Energy = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.Map) {
              {
                CustomCurrenciesIds = new Dictionary<string, int>();
                TMap _map3 = iprot.ReadMapBegin();
                for( int _i4 = 0; _i4 < _map3.Count; ++_i4)
                {
                  string _key5;
                  int _val6;
                  _key5 = iprot.ReadString();
                  _val6 = iprot.ReadI32();
                  CustomCurrenciesIds[_key5] = _val6;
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
      TStruct struc = new TStruct("Currency");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Id != null) {
        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      field.Name = "doubloons";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Doubloons);
      oprot.WriteFieldEnd();
      field.Name = "stones";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Stones);
      oprot.WriteFieldEnd();
      field.Name = "energy";
      field.Type = TType.I32;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Energy);
      oprot.WriteFieldEnd();
      if (CustomCurrenciesIds != null) {
        field.Name = "customCurrenciesIds";
        field.Type = TType.Map;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.I32, CustomCurrenciesIds.Count));
          foreach (string _iter9 in CustomCurrenciesIds.Keys)
          {
            oprot.WriteString(_iter9);
            oprot.WriteI32(CustomCurrenciesIds[_iter9]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder _sb = new StringBuilder("Currency(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { _sb.Append(", "); }
        __first = false;
        _sb.Append("Id: ");
        _sb.Append(Id);
      }
      if (__isset.doubloons) {
        if(!__first) { _sb.Append(", "); }
        __first = false;
        _sb.Append("Doubloons: ");
        _sb.Append(Doubloons);
      }
      if (__isset.stones) {
        if(!__first) { _sb.Append(", "); }
        __first = false;
        _sb.Append("Stones: ");
        _sb.Append(Stones);
      }
      if (__isset.energy) {
        if(!__first) { _sb.Append(", "); }
        __first = false;
        _sb.Append("Energy: ");
        _sb.Append(Energy);
      }
      if (CustomCurrenciesIds != null && __isset.customCurrenciesIds) {
        if(!__first) { _sb.Append(", "); }
        __first = false;
        _sb.Append("CustomCurrenciesIds: ");
        _sb.Append(CustomCurrenciesIds);
      }
      _sb.Append(")");
      return _sb.ToString();
    }

    public static bool operator == (Currency c1, Currency c2) 
    {
        if (object.ReferenceEquals(c1, c2))
        {
            return true;
        }

        if (((object)c1 == null) || ((object)c2 == null))
        {
            return false;
        }

        var custom = c1.CustomCurrencies;
        var customToCompare = c2.CustomCurrencies;
        return c1.Doubloons == c2.Doubloons && c1.Stones == c2.Stones && c1.Energy == c2.Energy 
            && custom.All(kvp => customToCompare.ContainsKey(kvp.Key) ? kvp.Value == customToCompare[kvp.Key] : kvp.Value == 0)
            && customToCompare.All(kvp => custom.ContainsKey(kvp.Key) ? kvp.Value == custom[kvp.Key] : kvp.Value == 0);
    }

    public static bool operator != (Currency c1, Currency c2) 
    {
        return !(c1 == c2);
    }

    public static Currency operator+(Currency c1, Currency c2)
    {
        var dict = new Dictionary<CustomCurrency, int>(c1.CustomCurrencies);
        foreach (var kvp in c2.CustomCurrencies)
        {
            if (dict.ContainsKey(kvp.Key))
            {
                dict[kvp.Key] += kvp.Value;
            }
            else
            {
                dict[kvp.Key] = kvp.Value;
            }
        }

        return new Currency(c1.Doubloons + c2.Doubloons, c1.Stones + c2.Stones, c1.Energy + c2.Energy, dict);
    }

    public static Currency operator-(Currency c1, Currency c2)
    {
        var dict = new Dictionary<CustomCurrency, int>(c1.CustomCurrencies);
        foreach (var kvp in c2.CustomCurrencies)
        {
            if (dict.ContainsKey(kvp.Key))
            {
                dict[kvp.Key] -= kvp.Value;
            }
            else
            {
                dict[kvp.Key] = -kvp.Value;
            }
        }

        return new Currency(c1.Doubloons - c2.Doubloons, c1.Stones - c2.Stones, c1.Energy - c2.Energy, dict);
    }
  }

}
