/*
 * Moves the progress view to the progress count after each spin and reports whether the spin
 * triggered the progressive minigame.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.Components.ProgressPanel;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot112.ProgressPanel
{
    internal class Slot112ProgressPanel : TelmeRia.Slot.Components.ProgressPanel.ProgressPanel<Slot112ProgressPanelView>
    {
        public Slot112ProgressPanel(Slot112ProgressPanelView view, List<int> progressIcons) : base(view, progressIcons)
        {
        }

        public override async Task<ProgressResult> UpdateProgressAsync(SpinResult spinResult, ProgressiveState progressiveState)
        {
            // IsBonus comes from the spin result alone, not from the progress count.
            ProgressResult result = new ProgressResult { IsBonus = Slot112Helper.IsSpinResultContainsProgressiveMiniGame(spinResult) };
            Current = progressiveState.currentProgress;

            // A count of zero clears the view with no increment animation.
            if (Current == 0)
            {
                _view.ResetProgress();
            }
            else
            {
                // The view first animates up to Current. On a bonus it is then cleared, so the
                // player sees the bar fill before it resets.
                await _view.IncrementProgress(Current, 0, 0, new List<IconIndex>());
                
                if (result.IsBonus)
                {
                    _view.ResetProgress();
                }
            }

            return result;
        }
    }
}
