/*
 * Extends the inherited custom config with a settable BonusProgressId, defaulting to 13, to meet
 * the multi-bonus configuration interface.
 */
using TelmeRia.Shared.Slot.ReelNetAPI.Modifiers;
using TelmeRia.Slot.Slot.Slot221;

namespace TelmeRia.Slot.Slot.Slot291.Config
{
    public class Slot291CustomConfig : Slot221CustomConfig, IMultiBonusConfiguration
    {
        public int BonusProgressId { get; set; } = 13;
    }
}
