/*
 * Switches the background to a free-spin state named by the current response's free-spin mode id,
 * and declares messages for an average bet and for showing or hiding sticky icons.
 */
using TelmeRia.Slot.Components;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot238
{
    internal class Slot238CustomBackgroundComponent :CustomBackgroundComponent
    {
        public Slot238CustomBackgroundComponent(string backgroundId, string regularBackground, string freeSpinBackground) : base(backgroundId, regularBackground,freeSpinBackground,"respin"){

        }
        protected override void ShowFreeSpinBackground()
        {
            var currentStickyIconRepeats = CurrentResponse.freeSpinModeId.ToString();

            // The mode id is appended to _freeSpinBackground, so a name "fs" with mode 2 posts the
            // event "fs2".
            _background.PostStateMachineEvent(_freeSpinBackground+currentStickyIconRepeats);
        }
    }

    public class Slot238SetAverageBetEvent
    {
        public long Bet { get; set; }
        public Slot238SetAverageBetEvent(long bet)
        {
            Bet = bet;
        }
    }

    public class Slot238ShowStickyIconsEvent
    {
    }

    public class Slot238HideStickyIconsEvent
    {
    }
}
