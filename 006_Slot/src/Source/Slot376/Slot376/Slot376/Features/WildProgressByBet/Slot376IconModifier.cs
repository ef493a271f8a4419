/*
 * Reuses the Slot343 icon modifier logic, setting the special icon id it works with to 15.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot343.Progress;

namespace TelmeRia.Slot.Slot.Slot376.Features.WildProgressByBet
{
    public class Slot376IconModifier : Slot343IconModifier
    {
        protected override int SpecialIconId => 15;

        public Slot376IconModifier(IMultiReelEngine multiReelEngine) : base(multiReelEngine)
        {
        }
    }
}
