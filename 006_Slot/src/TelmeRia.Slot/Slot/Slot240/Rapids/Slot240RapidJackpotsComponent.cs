using TelmeRia.Shared.Slot.SlotCommon.Slot240;
using TelmeRia.Slot.Components.InnerJackpot;

namespace TelmeRia.Slot.Slot.Slot240.Rapids
{
    /// <summary>
    /// The rapid jackpots panel of slot 240: one text a jackpot (Slot240Config.RapidJackpotNames), their prize pools and
    /// multipliers of the total bet, as the inner jackpot panel of its family (248) shows them.
    /// </summary>
    internal class Slot240RapidJackpotsComponent : InnerJackpotComponent
    {
        public Slot240RapidJackpotsComponent(Slot240Config config)
            : base(config.RapidJackpotNames.Count, config.RapidJackpotNames)
        {
        }
    }
}
