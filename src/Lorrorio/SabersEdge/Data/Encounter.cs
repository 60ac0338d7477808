/*
 * Represents one fight, made of serialized fields and run-time members resolved from them. The
 * serialized fields are ids for the location, enemies, difficulties, reinforcements, forced
 * characters and reward, plus the rating, cost, boss flag and dialogue. The resolving properties
 * look components up through PartialHelper on first access and cache the result, so the id lists
 * feed the object lists but not the reverse, and Write only ever sends the ids. Initialize derives
 * State from the current player's progression and the quest database, and
 * InitCurrentEnemyPositions lays the cached Enemies out on the board for a fight.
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
  public partial class Encounter : TAbstractBase, TBase, IComponent
  {
    /// <summary>
    /// These are the caches behind Location, Enemies, EnemyDifficulties, Reinforcements,
    /// ForcedCharacters, Reward and CurrentEnemyPositions. Null means not yet resolved, and once a
    /// cache is filled it is not refreshed when the matching id field changes.
    /// </summary>
    private Location _location;
    private List<Enemy> _enemies;
    private List<AIDifficulty> _enemyDifficulties;
    private List<Enemy> _reinforcements;
    private List<Character> _forcedCharacters;
    private Reward _reward;
    private List<CharacterCrewPosition> _currentEnemyPositions;

    // The enemy's side of the fight board (Board): its front column, its back column, and the rows
    // of each.
    private const int kEnemyFrontColumn = 2;
    private const int kEnemyBackColumn = 3;
    private const int kBoardRows = 3;

    /// <summary>
    /// An encounter built at run time rather than read from the data (a multiplayer opponent):
    /// it starts with empty enemy, difficulty, reinforcement and forced character lists.
    /// </summary>
    public Encounter(string id, Location location, QuestType type) : this()
    {
      // Id and Location go through their setters, so Id and LocationId are flagged and will be
      // written. The four lists are filled here so that the getters never resolve them from the id
      // lists; those id lists stay null and are therefore left out of Write.
      Id = id;
      Location = location;
      Type = type;
      _enemies = new List<Enemy>();
      _enemyDifficulties = new List<AIDifficulty>();
      _reinforcements = new List<Enemy>();
      _forcedCharacters = new List<Character>();
    }

    /// <summary>
    /// Not part of the data: the quest that shows the encounter stamps its type on it.
    /// </summary>
    public QuestType Type { get; set; }

    /// <summary>
    /// Not part of the data: set by Initialize from the current player's progression.
    /// </summary>
    public EncounterState State { get; private set; }

    /// <summary>
    /// Resolved from LocationId on first access; setting it also sets LocationId.
    /// </summary>
    public Location Location
    {
      // Only a non-null lookup is cached. When GetComponent returns null, _location stays null and
      // the next access looks it up again.
      get { return _location ?? (_location = PartialHelper.GetComponent<Location>(LocationId)); }
      set
      {
        _location = value;
        // Setting null clears LocationId but still marks it as set; Write then leaves field 7 out
        // because the value is null.
        LocationId = value == null ? null : value.Id;
      }
    }

    /// <summary>
    /// The lists below are resolved once and then kept, so changes made to them (shuffling, adding
    /// the enemies of a multiplayer opponent) stay with the encounter.
    /// </summary>
    public List<Enemy> Enemies
    {
      // A null result from GetList becomes an empty list, so Enemies is never null and callers can
      // add to it directly.
      get { return _enemies ?? (_enemies = PartialHelper.GetList<Enemy>(EnemyIds) ?? new List<Enemy>()); }
    }

    /// <summary>
    /// One entry for each enemy, in the same order.
    /// </summary>
    public List<AIDifficulty> EnemyDifficulties
    {
      // This list is looked up separately from Enemies, so the counts match only when the data
      // gives EnemyDifficultyIds one id for each id in EnemyIds.
      get { return _enemyDifficulties ?? (_enemyDifficulties = PartialHelper.GetList<AIDifficulty>(EnemyDifficultyIds) ?? new List<AIDifficulty>()); }
    }

    public List<Enemy> Reinforcements
    {
      get { return _reinforcements ?? (_reinforcements = PartialHelper.GetList<Enemy>(ReinforcementIds) ?? new List<Enemy>()); }
    }

    public List<Character> ForcedCharacters
    {
      get { return _forcedCharacters ?? (_forcedCharacters = PartialHelper.GetList<Character>(ForcedCharacterIds) ?? new List<Character>()); }
    }

    /// <summary>
    /// Null when the encounter names no reward.
    /// </summary>
    public Reward Reward
    {
      // As with Location, a null lookup is not cached and is tried again on each access.
      get { return _reward ?? (_reward = PartialHelper.GetComponent<Reward>(RewardId)); }
    }

    /// <summary>
    /// Sets State from the current player's progression. A completed encounter is
    /// CompletedReplayable. Random and multiplayer encounters are otherwise Playable. The others
    /// follow their quest's order: the quest's first encounter not completed is CurrentAvailable,
    /// the later ones Unavailable; an encounter that no quest holds is Playable.
    /// </summary>
    public void Initialize()
    {
      // Type must already be stamped before this call, since it picks the Random and Multiplayer
      // branch; the call also needs DataManager.Instance.CurrentPlayer to be present.
      var progression = DataManager.Instance.CurrentPlayer.Progression;

      if (progression.IsEncounterCompleted(this))
      {
        State = EncounterState.CompletedReplayable;
      }
      else if (Type == QuestType.Random || Type == QuestType.Multiplayer)
      {
        State = EncounterState.Playable;
      }
      else
      {
        var questDatabase = DataManager.Instance.QuestDatabase;
        Quest quest = questDatabase.GetQuestForEncounter(this);
        if (quest == null)
        {
          State = EncounterState.Playable;
        }
        else
        {
          // The current encounter is matched by Id, not by reference, so a separate Encounter
          // instance with the same id still counts as current; a null current makes this one
          // Unavailable.
          Encounter current = questDatabase.GetCurrentEncounterForQuest(quest);
          State = (current != null && current.Id == Id) ? EncounterState.CurrentAvailable : EncounterState.Unavailable;
        }
      }
    }

    /// <summary>
    /// The strength ratio of the fight: the enemies' total power over the power of the crew's
    /// active characters. Above 1 the enemies are the stronger side; with no active character the
    /// ratio is infinite.
    /// </summary>
    public float GetBattleDifficultyAgainstCrew(PlayerCrew crew)
    {
      // Each power is cast to float before summing. Example: enemies of 120 and 80 against active
      // characters of 100 and 150 give 200 / 250 = 0.8; with no enemies the ratio is 0, and with
      // neither enemies nor active characters it is NaN.
      float enemyPower = Enemies.Sum(enemy => (float)enemy.Character.TotalPOW);
      float crewPower = crew.ActiveCharacters.Sum(character => (float)character.TotalPOW);
      return enemyPower / crewPower;
    }

    /// <summary>
    /// Not part of the data: the cell (column, row) each enemy of the fight stands on, in the order
    /// of Enemies. Emptied when the player leaves the fight.
    /// </summary>
    public List<CharacterCrewPosition> CurrentEnemyPositions
    {
      // The list is created empty on first access and is never read from data; it holds entries
      // only once InitCurrentEnemyPositions, or a caller of this list, adds them.
      get { return _currentEnemyPositions ?? (_currentEnemyPositions = new List<CharacterCrewPosition>()); }
    }

    /// <summary>
    /// Places the enemies as the fight does: on the enemy side's front column, a row each, then on
    /// its back column. Enemies beyond the board's cells get no position.
    /// </summary>
    public void InitCurrentEnemyPositions()
    {
      // Clearing first means a repeated call replaces the layout instead of appending a second
      // copy after the first.
      CurrentEnemyPositions.Clear();
      // The bound 2 * kBoardRows counts the six cells of the two enemy columns. Trace: i = 0, 1
      // and 2 go to column 2, rows 0, 1 and 2; i = 3, 4 and 5 go to column 3, rows 0, 1 and 2; a
      // seventh enemy (i = 6) ends the loop unplaced.
      for (int i = 0; i < Enemies.Count && i < 2 * kBoardRows; i++)
      {
        Enemy enemy = Enemies[i];
        // The id comes from the resolved Character when there is one and otherwise falls back to
        // the enemy's own CharacterId, so the position carries an id either way.
        CurrentEnemyPositions.Add(new CharacterCrewPosition
        {
          CharacterId = enemy.Character != null ? enemy.Character.Id : enemy.CharacterId,
          Position = new Point(i < kBoardRows ? kEnemyFrontColumn : kEnemyBackColumn, i % kBoardRows)
        });
      }
    }

    /// <summary>
    /// These are the serialized fields, numbered 1 to 13 on the wire in this order. In Thrift the
    /// field ids, not the names, tie each value to the data, so those ids in Read and Write must
    /// stay in step.
    /// </summary>
    private string _id;
    private string _name;
    private string _titleId;
    private int _levelRating;
    private int _energyCost;
    private bool _isBossBattle;
    private string _locationId;
    private List<string> _enemyIds;
    private List<string> _enemyDifficultyIds;
    private List<string> _reinforcementIds;
    private List<string> _forcedCharacterIds;
    private string _rewardId;
    private EncounterDialogue _dialogue;

    /// <summary>
    /// Every setter raises its flag, including when Read assigns a value. Write and ToString
    /// consult the flags, and a null value counts as absent even when it is flagged.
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

    public string TitleId
    {
      get
      {
        return _titleId;
      }
      set
      {
        __isset.titleId = true;
        this._titleId = value;
      }
    }

    public int LevelRating
    {
      get
      {
        return _levelRating;
      }
      set
      {
        __isset.levelRating = true;
        this._levelRating = value;
      }
    }

    public int EnergyCost
    {
      get
      {
        return _energyCost;
      }
      set
      {
        __isset.energyCost = true;
        this._energyCost = value;
      }
    }

    public bool IsBossBattle
    {
      get
      {
        return _isBossBattle;
      }
      set
      {
        __isset.isBossBattle = true;
        this._isBossBattle = value;
      }
    }

    public string LocationId
    {
      get
      {
        return _locationId;
      }
      set
      {
        __isset.locationId = true;
        this._locationId = value;
      }
    }

    public List<string> EnemyIds
    {
      get
      {
        return _enemyIds;
      }
      set
      {
        __isset.enemyIds = true;
        this._enemyIds = value;
      }
    }

    public List<string> EnemyDifficultyIds
    {
      get
      {
        return _enemyDifficultyIds;
      }
      set
      {
        __isset.enemyDifficultyIds = true;
        this._enemyDifficultyIds = value;
      }
    }

    public List<string> ReinforcementIds
    {
      get
      {
        return _reinforcementIds;
      }
      set
      {
        __isset.reinforcementIds = true;
        this._reinforcementIds = value;
      }
    }

    public List<string> ForcedCharacterIds
    {
      get
      {
        return _forcedCharacterIds;
      }
      set
      {
        __isset.forcedCharacterIds = true;
        this._forcedCharacterIds = value;
      }
    }

    public string RewardId
    {
      get
      {
        return _rewardId;
      }
      set
      {
        __isset.rewardId = true;
        this._rewardId = value;
      }
    }

    public EncounterDialogue Dialogue
    {
      get
      {
        return _dialogue;
      }
      set
      {
        __isset.dialogue = true;
        this._dialogue = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool id;
      public bool name;
      public bool titleId;
      public bool levelRating;
      public bool energyCost;
      public bool isBossBattle;
      public bool locationId;
      public bool enemyIds;
      public bool enemyDifficultyIds;
      public bool reinforcementIds;
      public bool forcedCharacterIds;
      public bool rewardId;
      public bool dialogue;
    }

    public Encounter() {
    }

    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      // Fields are read by id until the Stop marker. Unknown ids, and known ids with an unexpected
      // type, are skipped and leave those properties as they were.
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
              TitleId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              LevelRating = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              EnergyCost = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Bool) {
              IsBossBattle = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.String) {
              LocationId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.List) {
              {
                // Each list field starts a new list and replaces the old one. The cached Enemies
                // and the other resolved lists are not reset by this, so if they were accessed
                // before the read they keep the objects they already held.
                EnemyIds = new List<string>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  string _elem3;
                  _elem3 = iprot.ReadString();
                  EnemyIds.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.List) {
              {
                EnemyDifficultyIds = new List<string>();
                TList _list4 = iprot.ReadListBegin();
                for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                {
                  string _elem6;
                  _elem6 = iprot.ReadString();
                  EnemyDifficultyIds.Add(_elem6);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.List) {
              {
                ReinforcementIds = new List<string>();
                TList _list7 = iprot.ReadListBegin();
                for( int _i8 = 0; _i8 < _list7.Count; ++_i8)
                {
                  string _elem9;
                  _elem9 = iprot.ReadString();
                  ReinforcementIds.Add(_elem9);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.List) {
              {
                ForcedCharacterIds = new List<string>();
                TList _list10 = iprot.ReadListBegin();
                for( int _i11 = 0; _i11 < _list10.Count; ++_i11)
                {
                  string _elem12;
                  _elem12 = iprot.ReadString();
                  ForcedCharacterIds.Add(_elem12);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.String) {
              RewardId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.Struct) {
              // The nested dialogue is read by its own Read into a fresh object, which replaces
              // any dialogue already held.
              Dialogue = new EncounterDialogue();
              Dialogue.Read(iprot);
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
      TStruct struc = new TStruct("Encounter");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Strings, lists and the dialogue are written only when they are non-null and flagged. The
      // three value fields 4, 5 and 6 go out every time, as zero or false when never set.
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
      if (TitleId != null && __isset.titleId) {
        field.Name = "titleId";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(TitleId);
        oprot.WriteFieldEnd();
      }
      field.Name = "levelRating";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(LevelRating);
      oprot.WriteFieldEnd();
      field.Name = "energyCost";
      field.Type = TType.I32;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(EnergyCost);
      oprot.WriteFieldEnd();
      field.Name = "isBossBattle";
      field.Type = TType.Bool;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(IsBossBattle);
      oprot.WriteFieldEnd();
      if (LocationId != null && __isset.locationId) {
        field.Name = "locationId";
        field.Type = TType.String;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(LocationId);
        oprot.WriteFieldEnd();
      }
      // Only the id lists are sent, so changes made to Enemies, Reinforcements or the other
      // resolved lists do not show up in the output.
      if (EnemyIds != null && __isset.enemyIds) {
        field.Name = "enemyIds";
        field.Type = TType.List;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        {
          // The list header carries the element type and the count before the strings, which tells
          // a reader how many elements to take.
          oprot.WriteListBegin(new TList(TType.String, EnemyIds.Count));
          foreach (string _iter13 in EnemyIds)
          {
            oprot.WriteString(_iter13);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (EnemyDifficultyIds != null && __isset.enemyDifficultyIds) {
        field.Name = "enemyDifficultyIds";
        field.Type = TType.List;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, EnemyDifficultyIds.Count));
          foreach (string _iter14 in EnemyDifficultyIds)
          {
            oprot.WriteString(_iter14);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ReinforcementIds != null && __isset.reinforcementIds) {
        field.Name = "reinforcementIds";
        field.Type = TType.List;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, ReinforcementIds.Count));
          foreach (string _iter15 in ReinforcementIds)
          {
            oprot.WriteString(_iter15);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ForcedCharacterIds != null && __isset.forcedCharacterIds) {
        field.Name = "forcedCharacterIds";
        field.Type = TType.List;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, ForcedCharacterIds.Count));
          foreach (string _iter16 in ForcedCharacterIds)
          {
            oprot.WriteString(_iter16);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (RewardId != null && __isset.rewardId) {
        field.Name = "rewardId";
        field.Type = TType.String;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(RewardId);
        oprot.WriteFieldEnd();
      }
      // Dialogue.Write nests the whole dialogue struct inside field 13.
      if (Dialogue != null && __isset.dialogue) {
        field.Name = "dialogue";
        field.Type = TType.Struct;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        Dialogue.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // The Stop field ends the struct, and the loop in Read relies on it to finish.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      // Each non-null, flagged field is listed in id order with commas between them. Unlike Write,
      // the three value fields appear only once they have been assigned.
      StringBuilder __sb = new StringBuilder("Encounter(");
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
      if (TitleId != null && __isset.titleId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TitleId: ");
        __sb.Append(TitleId);
      }
      if (__isset.levelRating) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LevelRating: ");
        __sb.Append(LevelRating);
      }
      if (__isset.energyCost) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EnergyCost: ");
        __sb.Append(EnergyCost);
      }
      if (__isset.isBossBattle) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("IsBossBattle: ");
        __sb.Append(IsBossBattle);
      }
      if (LocationId != null && __isset.locationId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LocationId: ");
        __sb.Append(LocationId);
      }
      if (EnemyIds != null && __isset.enemyIds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EnemyIds: ");
        __sb.Append(EnemyIds);
      }
      if (EnemyDifficultyIds != null && __isset.enemyDifficultyIds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EnemyDifficultyIds: ");
        __sb.Append(EnemyDifficultyIds);
      }
      if (ReinforcementIds != null && __isset.reinforcementIds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ReinforcementIds: ");
        __sb.Append(ReinforcementIds);
      }
      if (ForcedCharacterIds != null && __isset.forcedCharacterIds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ForcedCharacterIds: ");
        __sb.Append(ForcedCharacterIds);
      }
      if (RewardId != null && __isset.rewardId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RewardId: ");
        __sb.Append(RewardId);
      }
      if (Dialogue != null && __isset.dialogue) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Dialogue: ");
        __sb.Append(Dialogue);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
