/*
 * Gathers the begin, main and end state names of five characters from their name conventions, so
 * other code can read a character's states as properties instead of building the strings. Each
 * property is copied once in the constructor from the matching convention. The Progressive name is
 * a constant because the progressive behavior needs it without an instance of this class.
 */
namespace TelmeRia.Slot.Slot.Slot276.StateMachine
{ 
    public class Slot276GameStateMachineStates
    {
        /// <summary>
        /// The value is "Progressive", which is the same literal the progressive behavior uses in
        /// its transitions, so the two must stay in step.
        /// </summary>
        public const string Progressive = nameof(Progressive);
        public string BeginDracula { get; }
        public string Dracula { get; }
        public string EndDracula { get; }
        public string BeginFrank { get; }
        public string Frank { get; }
        public string EndFrank { get; }
        public string BeginWolfMan { get; }
        public string WolfMan { get; }
        public string EndWolfMan { get; }
        public string BeginCleo { get; }
        public string Cleo { get; }
        public string EndCleo { get; }
        public string BeginHunter { get; }
        public string Hunter { get; }
        public string EndHunter { get; }

        /// <summary>
        /// Each argument must be non-null; a null convention throws a NullReferenceException when
        /// its properties are read below.
        /// </summary>
        public Slot276GameStateMachineStates(ISlot276CharacterNameConvention draculaNameConvention,
            ISlot276CharacterNameConvention frankNameConvention,
            ISlot276CharacterNameConvention wolfManNameConvention,
            ISlot276CharacterNameConvention cleoNameConvention,
            ISlot276CharacterNameConvention hunterNameConvention)
        {
            BeginDracula = draculaNameConvention.BeginCharacterState;
            Dracula = draculaNameConvention.CharacterState;
            EndDracula = draculaNameConvention.EndCharacterState;
            BeginFrank = frankNameConvention.BeginCharacterState;
            Frank = frankNameConvention.CharacterState;
            EndFrank = frankNameConvention.EndCharacterState;
            BeginWolfMan = wolfManNameConvention.BeginCharacterState;
            WolfMan = wolfManNameConvention.CharacterState;
            EndWolfMan = wolfManNameConvention.EndCharacterState;
            BeginCleo = cleoNameConvention.BeginCharacterState;
            Cleo = cleoNameConvention.CharacterState;
            EndCleo = cleoNameConvention.EndCharacterState;
            BeginHunter = hunterNameConvention.BeginCharacterState;
            Hunter = hunterNameConvention.CharacterState;
            EndHunter = hunterNameConvention.EndCharacterState;
        }
    }
}
