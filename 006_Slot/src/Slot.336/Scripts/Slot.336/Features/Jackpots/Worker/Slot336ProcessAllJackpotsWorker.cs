using TelmeRia.Shared.Popups.Jackpot;
using TelmeRia.Shared.Popups.Jackpot.Workers;

namespace TelmeRia.Slot.Slot.Slot336.Features.Jackpots.Worker
{
    /// <summary>Shows all the jackpot popups won (the 336 and 400 re-spin modules register it).</summary>
    public class Slot336ProcessAllJackpotsWorker : JackpotPopupsProcessWorker
    {
        public Slot336ProcessAllJackpotsWorker(IJackpotPopupProcessor jackpotPopupProcessor) : base(jackpotPopupProcessor)
        {
        }
    }
}
