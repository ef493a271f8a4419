/*
 * Controls sticky icons one position at a time. It prepares fireworks for a list of positions,
 * then shows and explodes a firework at a level. It creates, updates and removes a sticky icon
 * carrying a value and jackpot id. It also supplies win and sound actions and resets everything.
 */
using Monosyne.Actions.Interval;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot280.Slots.VegasFireworks.StickyIcons
{
    internal interface ISlot280VFStickyControl
    {
        Task PrepareFireworksAsync(IList<int> positions, CancellationToken token);

        void ShowFirework(int position, int level);
        Task ExplodeAsync(int position, int level, CancellationToken token);

        void UnstickIcon(int position);
        Task CreateStickyIconAsync(int position, double value, bool animated, int jackpot, bool updated, CancellationToken token);

        void UpdateStickyIcon(int position, double value);

        /// <summary>
        /// Returns an interval action instead of running it; the caller decides when it runs.
        /// </summary>
        AbstractIntervalAction GetWinAction(int position, int jackpotId, bool updated);
        AbstractIntervalAction GetWinSound();

        void PlayLandingSound();
        void PlayUpdateSound();

        void ResetAll();
    }
}
