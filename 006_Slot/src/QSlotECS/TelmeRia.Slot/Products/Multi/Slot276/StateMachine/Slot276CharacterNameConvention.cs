/*
 * Derives every state and condition name for one character from its name. For a name "Hunter", the
 * states are BeginHunter, Hunter and EndHunter, and the conditions are IsBeginHunter and IsHunter.
 */
namespace TelmeRia.Slot.Slot.Slot276.StateMachine
{
    public class Slot276CharacterNameConvention : ISlot276CharacterNameConvention
    {
        public string BeginCharacterState { get; }
        public string CharacterState { get; }
        public string EndCharacterState { get; }
        public string IsBeginCharacter { get; }
        public string IsCharacter { get; }

        /// <summary>
        /// This condition name is the same for every character; the character behavior uses it to
        /// guard its ExtraWin transition.
        /// </summary>
        public string IsExtraWinMultipleFeature => "IsFeatureSpinOrFreeSpinStart";

        public Slot276CharacterNameConvention(string characterName)
        {
            BeginCharacterState = "Begin" + characterName;
            // A null name gives an empty CharacterState, while the concatenations below yield just
            // their prefixes, such as "Begin" and "Is".
            CharacterState = characterName ?? "";
            EndCharacterState = "End" + characterName;
            IsBeginCharacter = "IsBegin" + characterName;
            IsCharacter = "Is" + characterName;
        }
    }
}
