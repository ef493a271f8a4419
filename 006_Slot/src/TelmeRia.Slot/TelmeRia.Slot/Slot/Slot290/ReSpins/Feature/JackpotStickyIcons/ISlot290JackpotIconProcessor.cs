/*
 * Processes one jackpot icon at a reels position, using the jackpot message for that spot, either
 * asynchronously with a cancellation token or synchronously.
 */
using Monosyne;
using Slots.Common.API.Model.Machine.Jackpot;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.JackpotStickyIcons
{
    public interface ISlot290JackpotIconProcessor
    {
        Task ProcessIconAsync(Point position, JackpotOnGameFieldMessage jackpot, CancellationToken token);
        void ProcessIcon(Point position, JackpotOnGameFieldMessage jackpot);
    }
}
