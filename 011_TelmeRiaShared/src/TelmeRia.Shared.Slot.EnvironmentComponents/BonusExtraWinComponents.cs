using TelmeRia.Slot.Components;

namespace TelmeRia.Shared.Slot.EnvironmentComponents
{
    /// <summary>
    /// The extra win of a bonus game, as every machine's scope binds it (SlotEnvironmentModule); a machine that shows
    /// one adds it to its components.
    /// </summary>
    public class BonusExtraWinComponent : SlotComponent
    {
    }

    /// <summary>Clears the bonus game's extra win, as every machine's scope binds it (SlotEnvironmentModule).</summary>
    public class BonusClearExtraWinComponent : SlotComponent
    {
    }
}
