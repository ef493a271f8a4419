/*
 * Supplies character names: begin, main and end state names, plus three Is-prefixed names for
 * begin character, character and the extra win multiple feature.
 */
namespace TelmeRia.Slot.Slot.Slot276.StateMachine
{
    public interface ISlot276CharacterNameConvention
    {
        string BeginCharacterState { get; }
        string CharacterState { get; }
        string EndCharacterState { get; }

        string IsBeginCharacter { get; }
        string IsCharacter { get; }
        string IsExtraWinMultipleFeature { get; }
    }
}
