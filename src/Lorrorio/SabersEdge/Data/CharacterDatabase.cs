/*
 * Holds the loaded characters in a list and looks them up by id.
 */
using System.Linq;
using Lorrorio.SabersEdge.Data;
using System.Collections.Generic;
using Lorrorio.Localization;

namespace Lorrorio.SabersEdge.Data
{
    public class CharacterDatabase
    {
        private List<Character> _characters;

        public CharacterDatabase(IEnumerable<Character> characters)
        {
            // Copies the sequence once and initializes each character at construction, so every
            // character this class hands out has been initialized.
            _characters = characters.ToList();

            foreach (var character in _characters)
            {
                character.Initialize();
            }
        }

        public IEnumerable<Character> Characters
        {
            get { return _characters; }
        }

        public Character GetCharacterById(string id)
        {
            // Returns the first character with a matching id, or null when none matches.
            return _characters.FirstOrDefault(c => c.Id == id);
        }
    }
}
