/*
 * Drives the jackpot progression display. Show and Hide toggle it, one jackpot updates
 * asynchronously, and all jackpots update from a list of red free spin progression items. Resets
 * apply to one jackpot id or to all, and the last method checks the same list type for mega
 * jackpot anticipation.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot376.Api.Dto.FreeSpins;

namespace TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.JackpotsProgression
{
    public interface ISlot376JackpotUpdateProgress
    {
        public void Show();
        public void Hide();
        public Task UpdateProgressionAsync(int jackpotId, int progress, CancellationToken token);

        public void UpdateAllProgressions(List<Slot376RedFreeSpinProgressionItem> jackpotProgressionItems);
        
        public void ResetProgression(int jackpotId);
        
        public void ResetAllProgressions();
        public bool IsMegaJackpotAnticipationActive(List<Slot376RedFreeSpinProgressionItem> jackpotProgressionItems);
    }
}
