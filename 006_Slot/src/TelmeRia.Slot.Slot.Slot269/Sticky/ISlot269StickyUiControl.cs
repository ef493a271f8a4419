/*
 * UI for sticky icons addressed by int position. It covers setup, preparing positions, and
 * placing, updating and unsticking icons that carry a double value and a premium flag. It also
 * handles fireworks and explosions per level, win actions and sounds, landing and update sounds,
 * and a full reset.
 */
using System.Collections.Generic;
using Monosyne.Actions.Interval;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot269.Sticky
{
    public interface ISlot269StickyUiControl
    {
        void Initialize();
        void PrepareStickyIcons(IList<int> positions);
        void ShowFirework(int position, int level);
        Task ExplodeAsync(int position, int level);
        void UnstickIcon(int position, bool premium);
        void SetStickyIcon(int position, double value, bool animated, bool premium, int jackpot, bool updated);
        void UpdateStickyIcon(int position, double value, bool premium);
        AbstractIntervalAction GetWinAction(int position, bool premium, int jackpotId, bool updated);
        AbstractIntervalAction GetWinSound(bool premium);
        void PlayLandingSound();
        void PlayUpdateSound();
        void ResetAll();
    }
}
