using System.Threading.Tasks;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot253
{
    /// <summary>The Slot253 respins: start, jackpot win and finish animations, and the jackpot popup.</summary>
    public interface ISlot253RespinController
    {
        AbstractIntervalAction GetStartAnimations();
        AbstractIntervalAction GetWinAnimations(int jackpotId);
        AbstractIntervalAction GetFinishAnimations();
        Task ShowJackpotPopupAsync(int jackpotId);
    }
}
