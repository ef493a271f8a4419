using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;

namespace TelmeRia.Slot.Slot.Slot218.DataProvider
{
    /// <summary>
    /// The re-spins of slot 218 drop eggs into the field (Slot218Switcher): a re-spin's reels stop on the eggs that
    /// drop in, every other icon of its view is the field's empty cell (39, Slot218TetrisAnimator's). A guess: the
    /// sources name the corrector only.
    /// </summary>
    public class Slot218ResponseCorrector : SlotComponent
    {
        public const int EmptyCellIconId = 39;

        public override void Subscribe()
        {
            base.Subscribe();
            GameStateMachine.MakeRequest.ParamedEntered += OnMakeRequestParamedEntered;
        }

        public override void Unsubscribe()
        {
            if (GameStateMachine != null)
            {
                GameStateMachine.MakeRequest.ParamedEntered -= OnMakeRequestParamedEntered;
            }

            base.Unsubscribe();
        }

        private void OnMakeRequestParamedEntered(SpinResponse current, SpinResponse previous)
        {
            if (current?.ViewReels == null || previous == null || previous.ReSpinCount == 0)
            {
                return;
            }

            foreach (List<int> reel in current.ViewReels)
            {
                for (int line = 0; line < reel.Count; line++)
                {
                    if (!Slot218Constants.AllEggsIconIds.Contains(reel[line]))
                    {
                        reel[line] = EmptyCellIconId;
                    }
                }
            }
        }
    }
}
