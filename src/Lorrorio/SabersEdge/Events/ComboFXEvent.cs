/*
 * Carries the data for one combo flame change: the event type, the character, the flame colour and
 * the ability type. These are held in readonly fields that the constructor fixes, and getters
 * expose them.
 */
using Lorrorio.SabersEdge.Data;
using Color = UnityEngine.Color;

namespace Lorrorio.SabersEdge.Events
{
    /// <summary>
    /// Starts a character's combo flame in the given colour, or stops every flame (Stopped carries no
    /// character).
    /// </summary>
    public class ComboFXEvent
    {
        private readonly FXEventType _eventType;
        private readonly Character _character;
        private readonly Color _color;
        private readonly AbilityType _abilityType;

        /// <summary>
        /// The constructor checks none of its arguments, so Character holds whatever the sender
        /// passed, null included.
        /// </summary>
        public ComboFXEvent(FXEventType eventType, Character character, Color color, AbilityType abilityType)
        {
            _eventType = eventType;
            _character = character;
            _color = color;
            _abilityType = abilityType;
        }

        public FXEventType EventType
        {
            get { return _eventType; }
        }

        public Character Character
        {
            get { return _character; }
        }

        public Color Color
        {
            get { return _color; }
        }

        public AbilityType AbilityType
        {
            get { return _abilityType; }
        }
    }
}
