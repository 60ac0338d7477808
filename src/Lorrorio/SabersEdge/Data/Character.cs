/*
 * Character combines a character's data, moved to and from a Thrift protocol as fields 1 to 21,
 * with the player's state for it and its state during a fight. Templates come from the data and
 * are readied by Initialize. Load finds the template that a CharacterItem names, copies it through
 * the copy constructor and then applies the item's state with Update. The copy shares the
 * template's nested data: stats, gear sets, skins and trait skill ids. In a fight, InitForCombat
 * resets health, defence and speed, ChangeHealth and Defence keep those values in range against
 * MaxHealth, and the trigger methods pass fight events to the trait skills.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Skills;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public partial class Character : TAbstractBase, TBase, IComponent, IServerSyncable
  {
    /// <summary>
    /// Caches for lookups by id, filled on first read; the copy constructor leaves them empty, so a
    /// copy looks them up again.
    /// </summary>
    private LocalizationInfo _localization;
    private CharacterProfileInfo _profile;
    private List<Skill> _traitSkills;

    // The player's state, not part of Read, Write or ToString: it travels in CharacterItem.
    // A character that no crew holds (a template) counts as locked.
    private CharacterCrewState _crewState = CharacterCrewState.Locked;
    /// <summary>
    /// Player state set by Update; none of it has an __isset flag.
    /// </summary>
    private int _xpForNextLevel;
    private int _shards;
    private List<bool> _currentGearSetProgression;
    /// <summary>
    /// The server record taken from the CharacterItem in Update; the copy constructor does not copy
    /// it.
    /// </summary>
    private ServerItem _serverItem;

    /// <summary>
    /// Fight state, outside the data and its flags. The copy constructor sets only _health, so the
    /// rest starts at zero or false in a copy.
    /// </summary>
    private int _health;
    private int _defence;
    private int _maxHealthModifier;
    private int _currentSpeed;
    private GearSetController _gearSetController;
    private bool _isMainPlayer;
    private bool _isMultiplayer;

    /// <summary>
    /// A new character made from the given one (a template): its data and its current state,
    /// with a list of its own for the gear set progression.
    /// </summary>
    public Character(Character template) : this()
    {
      // Isset is a struct, so the copy gets its own flags, and raising one on the copy leaves the
      // template's unchanged.
      __isset = template.__isset;
      _id = template._id;
      _name = template._name;
      _localizationId = template._localizationId;
      _profileId = template._profileId;
      _rarity = template._rarity;
      _level = template._level;
      _meleeSkillLevel = template._meleeSkillLevel;
      _rangedSkillLevel = template._rangedSkillLevel;
      _specialSkillLevel = template._specialSkillLevel;
      _factionSkillLevel = template._factionSkillLevel;
      _gearSetLevel = template._gearSetLevel;
      // Nested objects and lists are copied as references: the copy and the template share Stats,
      // CharacterUpgradeRequirements, GearSets, CharacterSkins, TraitSkillIds and OffensiveSkills,
      // so a change made in place through either shows in both.
      _stats = template._stats;
      _characterUpgradeRequirements = template._characterUpgradeRequirements;
      _gearSets = template._gearSets;
      _characterSkins = template._characterSkins;
      _traitSkillIds = template._traitSkillIds;
      _equipmentScaleValue = template._equipmentScaleValue;
      _healthBarHeightValue = template._healthBarHeightValue;
      _startWithRangedWeapon = template._startWithRangedWeapon;
      _isAvailable = template._isAvailable;
      _offensiveSkills = template._offensiveSkills;

      // A copy starts with the template's crew state until Update applies the item's.
      _crewState = template._crewState;
      _xpForNextLevel = template._xpForNextLevel;
      _shards = template._shards;
      // A null list stays null.
      _currentGearSetProgression = template._currentGearSetProgression == null ? null : new List<bool>(template._currentGearSetProgression);
      // _maxHealthModifier is still 0 in a new instance, so this is the health of Stats alone, or
      // 0 without Stats.
      _health = MaxHealth;
    }

    /// <summary>
    /// A player's character: a copy of the template that the item's StaticId names, with the
    /// item's state. An unknown StaticId is logged and gives a character with that id and the
    /// item's state only.
    /// </summary>
    public static Character Load(CharacterItem characterItem, Player player)
    {
      Character template = PartialHelper.GetComponent<Character>(characterItem.StaticId);
      Character character;
      if (template != null)
      {
        character = new Character(template);
      }
      else
      {
        // The fallback has no Stats, so its MaxHealth and Health are 0.
        UnityEngine.Debug.LogError(string.Format("[Character] No character template with id {0}.", characterItem.StaticId));
        character = new Character();
        character.Id = characterItem.StaticId;
      }

      // Update runs in both cases, so the item's level, rarity and other owned state replace the
      // template's.
      character.Update(characterItem, player);
      return character;
    }

    /// <summary>
    /// Takes over the owned state of the item (level, XP, crew state, rarity, skill levels,
    /// shards, gear set level and progression) and its server record. The player is not kept.
    /// </summary>
    public void Update(CharacterItem characterItem, Player player)
    {
      // The item's values go through the setters, so the matching __isset flags are raised even
      // where the template left them unset.
      Level = characterItem.Level;
      XpForNextLevel = characterItem.XpForNextLevel;
      CrewState = characterItem.CrewState;
      Rarity = characterItem.Rarity;
      MeleeSkillLevel = characterItem.MeleeSkillLevel;
      RangedSkillLevel = characterItem.RangedSkillLevel;
      SpecialSkillLevel = characterItem.SpecialSkillLevel;
      FactionSkillLevel = characterItem.FactionSkillLevel;
      Shards = characterItem.Shards;
      GearSetLevel = characterItem.GearSetLevel;
      // The item's list itself is taken, not a copy, replacing the one the copy constructor
      // duplicated; changes made in place to it show in both objects.
      CurrentGearSetProgression = characterItem.CurrentGearSetProgression;
      // ServerItem is read through the item's IServerSyncable interface.
      ServerItem = ((IServerSyncable)characterItem).ServerItem;
    }

    /// <summary>
    /// Readies a template once the data is loaded: a template without a level starts at level 1,
    /// and its health is full.
    /// </summary>
    public void Initialize()
    {
      // Also catches an unset level, which reads as 0.
      if (Level < 1)
      {
        Level = 1;
      }

      // Uses the modifier as it stands, which for a template is 0 unless ChangeMaxHealthModifier
      // was called.
      _health = MaxHealth;
    }

    public LocalizationInfo Localization
    {
      // A found LocalizationInfo is kept; a null result is looked up again on the next read.
      get { return _localization ?? (_localization = PartialHelper.GetComponent<LocalizationInfo>(LocalizationId)); }
    }

    public CharacterProfileInfo Profile
    {
      get { return _profile ?? (_profile = PartialHelper.GetComponent<CharacterProfileInfo>(ProfileId)); }
    }

    public List<Skill> TraitSkills
    {
      // When GetList gives null, an empty list is cached, so the trait triggers can loop without a
      // null check and the ids are not looked up again.
      get { return _traitSkills ?? (_traitSkills = PartialHelper.GetList<Skill>(TraitSkillIds) ?? new List<Skill>()); }
    }

    public CharacterCrewState CrewState
    {
      get { return _crewState; }
      set { _crewState = value; }
    }

    /// <summary>
    /// In the crew: in the fight or in reserve, as opposed to locked.
    /// </summary>
    public bool InCrew
    {
      get { return _crewState == CharacterCrewState.InFight || _crewState == CharacterCrewState.InCrew; }
    }

    /// <summary>
    /// XP still missing to reach the next level (it counts down).
    /// </summary>
    public int XpForNextLevel
    {
      get { return _xpForNextLevel; }
      // Not sent by Write; it comes from the CharacterItem in Update and is lowered by AddXP.
      set { _xpForNextLevel = value; }
    }

    public int Shards
    {
      get { return _shards; }
      set { _shards = value; }
    }

    /// <summary>
    /// One flag per requirement of the gear set: whether it is equipped. Null until the player
    /// equips something.
    /// </summary>
    public List<bool> CurrentGearSetProgression
    {
      get { return _currentGearSetProgression; }
      set { _currentGearSetProgression = value; }
    }

    public ServerItem ServerItem
    {
      get { return _serverItem; }
      set { _serverItem = value; }
    }

    public bool IsMainPlayer
    {
      get { return _isMainPlayer; }
    }

    public bool IsMultiplayer
    {
      get { return _isMultiplayer; }
    }

    /// <summary>
    /// Marks the character as one of the local player's.
    /// </summary>
    public void SetAsMainPlayer()
    {
      // The flag is not copied by the copy constructor, so each copy starts as not the main
      // player.
      _isMainPlayer = true;
    }

    /// <summary>
    /// Marks the character as fighting in a multiplayer encounter.
    /// </summary>
    public void SetAsMultiplayer()
    {
      // Like the main-player flag, this one is not carried into a copy.
      _isMultiplayer = true;
    }

    public float EquipmentScale
    {
      // The double from the data narrowed to float.
      get { return (float)EquipmentScaleValue; }
    }

    public float HealthBarHeight
    {
      get { return (float)HealthBarHeightValue; }
    }

    /// <summary>
    /// Gear set levels start at 1: level n is GearSets[n - 1]. A level outside the list gives the
    /// nearest set; null without gear sets.
    /// </summary>
    public GearSet CurrentGearSet
    {
      get
      {
        if (GearSets == null || GearSets.Count == 0)
        {
          return null;
        }

        // Example: with three gear sets, level 0 or 1 gives index 0, level 2 gives index 1 and
        // level 5 gives index 2.
        int index = Math.Min(Math.Max(GearSetLevel - 1, 0), GearSets.Count - 1);
        return GearSets[index];
      }
    }

    /// <summary>
    /// The skin of the current gear set (the first skin without gear sets), or null.
    /// </summary>
    public CharacterSkin Skin
    {
      get
      {
        GearSet gearSet = CurrentGearSet;
        // Without gear sets the first skin is used; with one, the skin at its SkinIndex, which is
        // null when the index falls outside CharacterSkins.
        return gearSet == null ? GetSkin(0) : GetSkinForGearSet(gearSet);
      }
    }

    public CharacterSkin GetSkinForGearSet(GearSet gearSet)
    {
      return gearSet == null ? null : GetSkin(gearSet.SkinIndex);
    }

    private CharacterSkin GetSkin(int index)
    {
      // Any index outside the list, negative included, gives null instead of an exception.
      if (CharacterSkins == null || index < 0 || index >= CharacterSkins.Count)
      {
        return null;
      }

      return CharacterSkins[index];
    }

    public string GetLocalizedRarity()
    {
      return Gear.GetLocalizedRarity(Rarity);
    }

    /// <summary>
    /// The skill level used for an ability; 0 for abilities without one (None, Move).
    /// </summary>
    public int GetSkillLevel(AbilityType abilityType)
    {
      switch (abilityType)
      {
        case AbilityType.AttackMelee: return MeleeSkillLevel;
        case AbilityType.AttackRanged: return RangedSkillLevel;
        case AbilityType.Special: return SpecialSkillLevel;
        case AbilityType.Faction: return FactionSkillLevel;
        default: return 0;
      }
    }

    /// <summary>
    /// The character's combat stats: a copy of its data's Stats, so callers may keep or change it.
    /// </summary>
    public CombatStats GetCombatStats()
    {
      return new CombatStats(Stats);
    }

    /// <summary>
    /// The health of the character's stats plus the modifier its fight buffs give.
    /// </summary>
    public int MaxHealth
    {
      // Example: Stats.Health 500 and a modifier of 50 give 550; without Stats only the modifier
      // counts.
      get { return (Stats == null ? 0 : Stats.Health) + _maxHealthModifier; }
    }

    public int Health
    {
      get { return _health; }
      set { _health = value; }
    }

    public bool IsDead
    {
      // Less than or equal, so a health set below 0 through the Health setter also counts as dead.
      get { return _health <= 0; }
    }

    /// <summary>
    /// The character's power at its level and rarity.
    /// </summary>
    public int TotalPOW
    {
      get { return GetTotalPowerForLevel(Level); }
    }

    /// <summary>
    /// The base power of the level (DesignConfiguration) times the power modifier of the
    /// character's rarity (CharacterConfiguration), rounded down.
    /// </summary>
    public int GetTotalPowerForLevel(int level)
    {
      // The level passed in need not be the character's own; only the rarity comes from the
      // character. Example: a base power of 300 and a modifier of 1.5 give 450, and 333 with 1.5
      // gives 499.5, cut to 499.
      double power = DataManager.Instance.DesignConfiguration.GetCharacterPower(level);
      GameConfiguration gameConfiguration = DataManager.Instance.GameConfiguration;
      // Without a game or character configuration, the base power is used unchanged.
      if (gameConfiguration != null && gameConfiguration.CharacterConfiguration != null)
      {
        power *= gameConfiguration.CharacterConfiguration.GetRarityLevelPowerModifier(Rarity);
      }

      return (int)power;
    }

    /// <summary>
    /// Shards the character needs next: to unlock it while not in the crew, else to raise its
    /// rarity.
    /// </summary>
    public int ShardsForNextUpgrade()
    {
      if (CharacterUpgradeRequirements == null)
      {
        // With no requirements nothing is needed, so IsReadyToShardUpgrade holds at any shard
        // count of 0 or more.
        return 0;
      }

      // Crew members pay for the rarity after their current one; characters outside the crew pay
      // the unlock amount, whatever their rarity.
      return InCrew ? CharacterUpgradeRequirements.RequirementsForNextRarity(Rarity) : CharacterUpgradeRequirements.Unlock;
    }

    /// <summary>
    /// Enough shards for the next unlock or rarity; never for a crew member at the top rarity.
    /// </summary>
    public bool IsReadyToShardUpgrade()
    {
      if (InCrew && Rarity == RarityLevel.Unique)
      {
        return false;
      }

      return Shards >= ShardsForNextUpgrade();
    }

    /// <summary>
    /// One level up; the XP to the next level becomes the full amount for the new level.
    /// </summary>
    public void LevelUp()
    {
      // Goes through the Level setter, raising the level flag.
      Level++;
      // The amount for the new level overwrites whatever was left; AddXP carries its remainder
      // over by subtracting from this new amount afterwards.
      XpForNextLevel = DataManager.Instance.DesignConfiguration.GetXpForNextLevel(Level);
    }

    /// <summary>
    /// Adds XP, levelling up as long as the level stays below levelThreshold (the level cap). XP
    /// left once the cap is reached is dropped. Example: 30 XP missing and 50 gained gives a level
    /// up and 20 XP toward the next one.
    /// </summary>
    public void AddXP(int xp, int levelThreshold)
    {
      // A level already at or above levelThreshold, or xp of 0 or less, changes nothing.
      while (xp > 0 && Level < levelThreshold)
      {
        // Strictly less: XP equal to the missing amount levels up. Example: 30 missing and 30
        // gained gives a level up, with the new level's full amount still missing.
        if (xp < XpForNextLevel)
        {
          XpForNextLevel -= xp;
          return;
        }

        // A XpForNextLevel of 0 or less levels up without spending any XP.
        xp -= XpForNextLevel;
        LevelUp();
      }
    }

    /// <summary>
    /// Something to upgrade: shards enough to unlock or raise the rarity, or the whole current gear
    /// set equipped while a next one is left.
    /// </summary>
    public bool IsReadyToUpgrade()
    {
      if (IsReadyToShardUpgrade())
      {
        return true;
      }

      // GearSetLevel < GearSets.Count means a next set exists: level n uses GearSets[n - 1], so
      // GearSets[n] comes next. The Count > 0 check matters because All gives true on an empty
      // list.
      return InCrew && GearSets != null && GearSetLevel < GearSets.Count
        && CurrentGearSetProgression != null && CurrentGearSetProgression.Count > 0
        && CurrentGearSetProgression.All(equipped => equipped);
    }

    /// <summary>
    /// The weapons of the current gear set.
    /// </summary>
    public GearSetController GearSetController
    {
      // Built once for this character and kept; a copy builds its own.
      get { return _gearSetController ?? (_gearSetController = new GearSetController(this)); }
    }

    /// <summary>
    /// Readies the character for a fight: full health, no defence and its starting speed.
    /// </summary>
    public void InitForCombat()
    {
      // The max health modifier is not reset here, so health fills to MaxHealth with the modifier
      // as set; a modifier set after this call does not raise Health.
      _health = MaxHealth;
      _defence = 0;
      // Without Stats the speed starts at 0.
      _currentSpeed = Stats == null ? 0 : Stats.SpeedAtStart;
    }

    /// <summary>
    /// Health stays between 0 and MaxHealth.
    /// </summary>
    public void ChangeHealth(int amount)
    {
      // Example: with MaxHealth 100, 80 plus 50 gives 100, and 80 minus 120 gives 0.
      _health = Math.Min(Math.Max(_health + amount, 0), MaxHealth);
    }

    /// <summary>
    /// Set by the buffs the fight starts with, as extra health on top of the stats.
    /// </summary>
    public void ChangeMaxHealthModifier(int modifier)
    {
      // Replaces the modifier rather than adding to it; Health above a lowered MaxHealth stays
      // there until the next ChangeHealth.
      _maxHealthModifier = modifier;
    }

    /// <summary>
    /// The shield that takes damage before health; it stays between 0 and MaxDefence.
    /// </summary>
    public int Defence
    {
      get { return _defence; }
      // Example: with MaxDefence 100, setting 150 gives 100 and setting -10 gives 0; a lower
      // MaxDefence later leaves the stored value as it is until the next set.
      set { _defence = Math.Min(Math.Max(value, 0), MaxDefence); }
    }

    /// <summary>
    /// A shield holds at most the character's maximum health.
    /// </summary>
    public int MaxDefence
    {
      get { return MaxHealth; }
    }

    public void ChangeDefence(int amount)
    {
      // Goes through the setter so the same clamp applies.
      Defence = _defence + amount;
    }

    /// <summary>
    /// The fight's turn gauge: the character acts when it reaches the configured maximum.
    /// </summary>
    public int CurrentSpeed
    {
      get { return _currentSpeed; }
      // No clamp here; the value is stored as given.
      set { _currentSpeed = value; }
    }

    /// <summary>
    /// The trait skills react to the start of the fight.
    /// </summary>
    public void GameStartTrigger(GameStartInfos infos)
    {
      // TraitSkills is cached, so the same skill objects receive every trigger of the fight.
      foreach (Skill skill in TraitSkills)
      {
        skill.OnGameStart(infos);
      }
    }

    public void TurnStartTrigger(TurnStartInfos infos)
    {
      // Same list as GameStartTrigger, passed the turn's infos instead.
      foreach (Skill skill in TraitSkills)
      {
        skill.OnTurnStart(infos);
      }
    }

    /// <summary>
    /// Data fields, one per Thrift field id, from 1 (_id) to 21 (_offensiveSkills) in the order
    /// declared; the copy constructor copies each of them.
    /// </summary>
    private string _id;
    private string _name;
    private string _localizationId;
    private string _profileId;
    private RarityLevel _rarity;
    private int _level;
    private int _meleeSkillLevel;
    private int _rangedSkillLevel;
    private int _specialSkillLevel;
    private int _factionSkillLevel;
    private int _gearSetLevel;
    private CombatStats _stats;
    private CharacterUpgradeRequirements _characterUpgradeRequirements;
    private List<GearSet> _gearSets;
    private List<CharacterSkin> _characterSkins;
    private List<string> _traitSkillIds;
    private double _equipmentScaleValue;
    private double _healthBarHeightValue;
    private bool _startWithRangedWeapon;
    private bool _isAvailable;
    private OffensiveSkills _offensiveSkills;

    /// <summary>
    /// Public, so the copy constructor can copy it whole; each data setter raises its flag, also
    /// when Update or LevelUp set the value.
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

    public string Name
    {
      get
      {
        return _name;
      }
      set
      {
        __isset.name = true;
        this._name = value;
      }
    }

    public string LocalizationId
    {
      get
      {
        return _localizationId;
      }
      set
      {
        __isset.localizationId = true;
        this._localizationId = value;
      }
    }

    public string ProfileId
    {
      get
      {
        return _profileId;
      }
      set
      {
        __isset.profileId = true;
        this._profileId = value;
      }
    }

    public RarityLevel Rarity
    {
      get
      {
        return _rarity;
      }
      set
      {
        __isset.rarity = true;
        this._rarity = value;
      }
    }

    public int Level
    {
      get
      {
        return _level;
      }
      set
      {
        // LevelUp, Initialize and Update all set the level through here, so after any of them the
        // level counts as set.
        __isset.level = true;
        this._level = value;
      }
    }

    public int MeleeSkillLevel
    {
      get
      {
        return _meleeSkillLevel;
      }
      set
      {
        __isset.meleeSkillLevel = true;
        this._meleeSkillLevel = value;
      }
    }

    public int RangedSkillLevel
    {
      get
      {
        return _rangedSkillLevel;
      }
      set
      {
        __isset.rangedSkillLevel = true;
        this._rangedSkillLevel = value;
      }
    }

    public int SpecialSkillLevel
    {
      get
      {
        return _specialSkillLevel;
      }
      set
      {
        __isset.specialSkillLevel = true;
        this._specialSkillLevel = value;
      }
    }

    public int FactionSkillLevel
    {
      get
      {
        return _factionSkillLevel;
      }
      set
      {
        __isset.factionSkillLevel = true;
        this._factionSkillLevel = value;
      }
    }

    public int GearSetLevel
    {
      get
      {
        return _gearSetLevel;
      }
      set
      {
        __isset.gearSetLevel = true;
        this._gearSetLevel = value;
      }
    }

    public CombatStats Stats
    {
      get
      {
        return _stats;
      }
      set
      {
        __isset.stats = true;
        this._stats = value;
      }
    }

    public CharacterUpgradeRequirements CharacterUpgradeRequirements
    {
      get
      {
        return _characterUpgradeRequirements;
      }
      set
      {
        __isset.characterUpgradeRequirements = true;
        this._characterUpgradeRequirements = value;
      }
    }

    public List<GearSet> GearSets
    {
      get
      {
        return _gearSets;
      }
      set
      {
        __isset.gearSets = true;
        this._gearSets = value;
      }
    }

    public List<CharacterSkin> CharacterSkins
    {
      get
      {
        return _characterSkins;
      }
      set
      {
        __isset.characterSkins = true;
        this._characterSkins = value;
      }
    }

    public List<string> TraitSkillIds
    {
      get
      {
        return _traitSkillIds;
      }
      set
      {
        __isset.traitSkillIds = true;
        this._traitSkillIds = value;
      }
    }

    public double EquipmentScaleValue
    {
      get
      {
        return _equipmentScaleValue;
      }
      set
      {
        __isset.equipmentScaleValue = true;
        this._equipmentScaleValue = value;
      }
    }

    public double HealthBarHeightValue
    {
      get
      {
        return _healthBarHeightValue;
      }
      set
      {
        __isset.healthBarHeightValue = true;
        this._healthBarHeightValue = value;
      }
    }

    public bool StartWithRangedWeapon
    {
      get
      {
        return _startWithRangedWeapon;
      }
      set
      {
        __isset.startWithRangedWeapon = true;
        this._startWithRangedWeapon = value;
      }
    }

    public bool IsAvailable
    {
      get
      {
        return _isAvailable;
      }
      set
      {
        __isset.isAvailable = true;
        this._isAvailable = value;
      }
    }

    public OffensiveSkills OffensiveSkills
    {
      get
      {
        return _offensiveSkills;
      }
      set
      {
        __isset.offensiveSkills = true;
        this._offensiveSkills = value;
      }
    }


    /// <summary>
    /// One flag per data field; the player and fight state have none.
    /// </summary>
    [Serializable]
    public struct Isset {
      public bool id;
      public bool name;
      public bool localizationId;
      public bool profileId;
      public bool rarity;
      public bool level;
      public bool meleeSkillLevel;
      public bool rangedSkillLevel;
      public bool specialSkillLevel;
      public bool factionSkillLevel;
      public bool gearSetLevel;
      public bool stats;
      public bool characterUpgradeRequirements;
      public bool gearSets;
      public bool characterSkins;
      public bool traitSkillIds;
      public bool equipmentScaleValue;
      public bool healthBarHeightValue;
      public bool startWithRangedWeapon;
      public bool isAvailable;
      public bool offensiveSkills;
    }

    /// <summary>
    /// Leaves every field at its default; the copy constructor runs it first.
    /// </summary>
    public Character() {
    }

    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      // Fields are matched by id in any order until the Stop marker; unknown ids and fields of the
      // wrong type are skipped, and fields absent from the stream keep their values and flags.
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
              Name = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              LocalizationId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              ProfileId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              // The integer is cast without a range check, so a number that names no RarityLevel
              // is kept as it is.
              Rarity = (RarityLevel)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32) {
              Level = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I32) {
              MeleeSkillLevel = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.I32) {
              RangedSkillLevel = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.I32) {
              SpecialSkillLevel = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.I32) {
              FactionSkillLevel = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.I32) {
              GearSetLevel = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.Struct) {
              // A new CombatStats replaces the old one, even one shared with a template, and reads
              // its own fields up to its own Stop marker.
              Stats = new CombatStats();
              Stats.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.Struct) {
              CharacterUpgradeRequirements = new CharacterUpgradeRequirements();
              CharacterUpgradeRequirements.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.List) {
              {
                // Each list field read builds a new list, so a list shared with a template is
                // replaced here, not changed.
                GearSets = new List<GearSet>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  GearSet _elem3;
                  _elem3 = new GearSet();
                  _elem3.Read(iprot);
                  GearSets.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == TType.List) {
              {
                CharacterSkins = new List<CharacterSkin>();
                TList _list4 = iprot.ReadListBegin();
                for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                {
                  CharacterSkin _elem6;
                  _elem6 = new CharacterSkin();
                  _elem6.Read(iprot);
                  CharacterSkins.Add(_elem6);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == TType.List) {
              {
                TraitSkillIds = new List<string>();
                TList _list7 = iprot.ReadListBegin();
                for( int _i8 = 0; _i8 < _list7.Count; ++_i8)
                {
                  string _elem9;
                  _elem9 = iprot.ReadString();
                  TraitSkillIds.Add(_elem9);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == TType.Double) {
              EquipmentScaleValue = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 18:
            if (field.Type == TType.Double) {
              HealthBarHeightValue = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 19:
            if (field.Type == TType.Bool) {
              StartWithRangedWeapon = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 20:
            if (field.Type == TType.Bool) {
              IsAvailable = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 21:
            if (field.Type == TType.Struct) {
              OffensiveSkills = new OffensiveSkills();
              OffensiveSkills.Read(iprot);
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
      TStruct struc = new TStruct("Character");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Id != null && __isset.id) {
        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      if (Name != null && __isset.name) {
        field.Name = "name";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Name);
        oprot.WriteFieldEnd();
      }
      if (LocalizationId != null && __isset.localizationId) {
        field.Name = "localizationId";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(LocalizationId);
        oprot.WriteFieldEnd();
      }
      if (ProfileId != null && __isset.profileId) {
        field.Name = "profileId";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ProfileId);
        oprot.WriteFieldEnd();
      }
      // The value fields from rarity to gear set level are sent on every call, with 0 for any
      // never set.
      field.Name = "rarity";
      field.Type = TType.I32;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)Rarity);
      oprot.WriteFieldEnd();
      field.Name = "level";
      field.Type = TType.I32;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Level);
      oprot.WriteFieldEnd();
      field.Name = "meleeSkillLevel";
      field.Type = TType.I32;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(MeleeSkillLevel);
      oprot.WriteFieldEnd();
      field.Name = "rangedSkillLevel";
      field.Type = TType.I32;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(RangedSkillLevel);
      oprot.WriteFieldEnd();
      field.Name = "specialSkillLevel";
      field.Type = TType.I32;
      field.ID = 9;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(SpecialSkillLevel);
      oprot.WriteFieldEnd();
      field.Name = "factionSkillLevel";
      field.Type = TType.I32;
      field.ID = 10;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(FactionSkillLevel);
      oprot.WriteFieldEnd();
      field.Name = "gearSetLevel";
      field.Type = TType.I32;
      field.ID = 11;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(GearSetLevel);
      oprot.WriteFieldEnd();
      // A nested struct writes its own fields and Stop marker inside this field.
      if (Stats != null && __isset.stats) {
        field.Name = "stats";
        field.Type = TType.Struct;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        Stats.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (CharacterUpgradeRequirements != null && __isset.characterUpgradeRequirements) {
        field.Name = "characterUpgradeRequirements";
        field.Type = TType.Struct;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        CharacterUpgradeRequirements.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (GearSets != null && __isset.gearSets) {
        field.Name = "gearSets";
        field.Type = TType.List;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        {
          // Header with element type and count first, as Read expects.
          oprot.WriteListBegin(new TList(TType.Struct, GearSets.Count));
          foreach (GearSet _iter10 in GearSets)
          {
            _iter10.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (CharacterSkins != null && __isset.characterSkins) {
        field.Name = "characterSkins";
        field.Type = TType.List;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, CharacterSkins.Count));
          foreach (CharacterSkin _iter11 in CharacterSkins)
          {
            _iter11.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (TraitSkillIds != null && __isset.traitSkillIds) {
        field.Name = "traitSkillIds";
        field.Type = TType.List;
        field.ID = 16;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, TraitSkillIds.Count));
          foreach (string _iter12 in TraitSkillIds)
          {
            oprot.WriteString(_iter12);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // The doubles and bools are also sent without a flag check.
      field.Name = "equipmentScaleValue";
      field.Type = TType.Double;
      field.ID = 17;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(EquipmentScaleValue);
      oprot.WriteFieldEnd();
      field.Name = "healthBarHeightValue";
      field.Type = TType.Double;
      field.ID = 18;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(HealthBarHeightValue);
      oprot.WriteFieldEnd();
      field.Name = "startWithRangedWeapon";
      field.Type = TType.Bool;
      field.ID = 19;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(StartWithRangedWeapon);
      oprot.WriteFieldEnd();
      field.Name = "isAvailable";
      field.Type = TType.Bool;
      field.ID = 20;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(IsAvailable);
      oprot.WriteFieldEnd();
      if (OffensiveSkills != null && __isset.offensiveSkills) {
        field.Name = "offensiveSkills";
        field.Type = TType.Struct;
        field.ID = 21;
        oprot.WriteFieldBegin(field);
        OffensiveSkills.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // The Stop marker ends the struct for the reader's loop.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("Character(");
      // Adds ", " before every entry but the first.
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (Name != null && __isset.name) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Name: ");
        __sb.Append(Name);
      }
      if (LocalizationId != null && __isset.localizationId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LocalizationId: ");
        __sb.Append(LocalizationId);
      }
      if (ProfileId != null && __isset.profileId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ProfileId: ");
        __sb.Append(ProfileId);
      }
      // Unlike Write, value fields appear only once flagged.
      if (__isset.rarity) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Rarity: ");
        __sb.Append(Rarity);
      }
      if (__isset.level) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Level: ");
        __sb.Append(Level);
      }
      if (__isset.meleeSkillLevel) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MeleeSkillLevel: ");
        __sb.Append(MeleeSkillLevel);
      }
      if (__isset.rangedSkillLevel) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RangedSkillLevel: ");
        __sb.Append(RangedSkillLevel);
      }
      if (__isset.specialSkillLevel) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SpecialSkillLevel: ");
        __sb.Append(SpecialSkillLevel);
      }
      if (__isset.factionSkillLevel) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FactionSkillLevel: ");
        __sb.Append(FactionSkillLevel);
      }
      if (__isset.gearSetLevel) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("GearSetLevel: ");
        __sb.Append(GearSetLevel);
      }
      if (Stats != null && __isset.stats) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Stats: ");
        // A nested struct prints through its own ToString.
        __sb.Append(Stats);
      }
      if (CharacterUpgradeRequirements != null && __isset.characterUpgradeRequirements) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CharacterUpgradeRequirements: ");
        __sb.Append(CharacterUpgradeRequirements);
      }
      if (GearSets != null && __isset.gearSets) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("GearSets: ");
        // A list is appended through its own ToString, which for List<T> gives its type name
        // rather than its items.
        __sb.Append(GearSets);
      }
      if (CharacterSkins != null && __isset.characterSkins) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CharacterSkins: ");
        __sb.Append(CharacterSkins);
      }
      if (TraitSkillIds != null && __isset.traitSkillIds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TraitSkillIds: ");
        __sb.Append(TraitSkillIds);
      }
      if (__isset.equipmentScaleValue) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EquipmentScaleValue: ");
        __sb.Append(EquipmentScaleValue);
      }
      if (__isset.healthBarHeightValue) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("HealthBarHeightValue: ");
        __sb.Append(HealthBarHeightValue);
      }
      if (__isset.startWithRangedWeapon) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("StartWithRangedWeapon: ");
        __sb.Append(StartWithRangedWeapon);
      }
      if (__isset.isAvailable) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("IsAvailable: ");
        __sb.Append(IsAvailable);
      }
      if (OffensiveSkills != null && __isset.offensiveSkills) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("OffensiveSkills: ");
        __sb.Append(OffensiveSkills);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
