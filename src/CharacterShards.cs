/*
 * Loot entry granting shards of one character, identified by a static id and resolved lazily to a
 * Character object.
 */
using Lorrorio.Core;
using Lorrorio.SabersEdge.Data;

  public class CharacterShards : LootInfo
    {
        string _staticId;
        int _shards;
        Character _character;

        public CharacterShards()
        {
        }

        public string StaticId
        {
            get
            {
                return _staticId;
            }
            set
            {
                _staticId = value;
            }
        }

        public int Shards
        {
            get
            {
                return _shards;
            }
            set
            {
                _shards = value;
            }
        }

        public Character Character
        {
            get
            {
                if (_character == null)
                {
                    // Looks in the player's crew first and falls back to the component registry; a
                    // null result is not cached, so the lookup repeats on each access, while a
                    // found character stays cached even if StaticId later changes.
                    _character = DataManager.Instance.CurrentPlayer.Crew.GetCharacterById(StaticId) ??
                                 ComponentManager.Instance.GetComponent<Character>(StaticId);
                }

                return _character;
            }
        }

        public override LootInfoType LootInfoType { get { return LootInfoType.CharacterShards; } }
    }
