using TelmeRia.Slot.MultiEngine.Actions.Lines;

namespace TelmeRia.Slot.Slot.Slot240
{
    /// <summary>
    /// The regular spin of slot 240's family (248 and 271 register it): the multi engine regular spin, as slot 218's
    /// family has its own.
    /// </summary>
    public class Slot240RegularSpinAnimationComponent : MultiEngineRegularSpinAnimationComponent
    {
    }
}
