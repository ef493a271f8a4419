/*
 * Plays the closing win sequence over every stuck icon and counts their total into the footer. It
 * builds one list of interval actions. For each stuck icon, in X then Y order, it adds a win
 * animation followed by a 500 delay, plus a step that raises the shown total. A collect-coins
 * sound step is appended, and everything starts together as a ParallelInterval on the frame pulse,
 * awaited with the token.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Actions;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot339.ReSpins.Sounds;
using TelmeRia.Shared.Managers;
using TelmeRia.Slot.Actions;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot339.ReSpins.StickyIcons
{
    internal class Slot339ReSpinFinalWinAnimator
    {
        private readonly Slot339StickyIconsHolder _iconsHolder;
        private readonly ISpinStopFooter _footer;
        private readonly GameFeatureManager _betManager;
        private readonly IFramePulse _framePulse;
        private readonly Slot339ReSpinSoundController _soundController;

        public Slot339ReSpinFinalWinAnimator(Slot339StickyIconsHolder iconsHolder,
            ISpinStopFooter footer,
            GameFeatureManager betManager,
            IFramePulse framePulse,
            Slot339ReSpinSoundController soundController)
        {
            _iconsHolder = iconsHolder;
            _footer = footer;
            _betManager = betManager;
            _framePulse = framePulse;
            _soundController = soundController;
        }

        public async Task RunAllIconsWinAnimationAsync(CancellationToken token)
        {
            var actions = new List<AbstractIntervalAction>();
            // Captured by every total step's lambda, so each run of such a step raises it by one.
            var shownCount = 0;

            _iconsHolder.StickedIcons
                .OrderBy(icon => icon.Position.X)
                .ThenBy(icon => icon.Position.Y)
                .ToList()
                .ForEach(icon =>
                {
                    actions.Add(
                        new SequenceInterval(
                            new LazyTaskAction(
                                t => icon.Icon.WinAnimationAsync(t), token),
                            new DelayAction(500F)
                        )
                    );

                    actions.Add(new FuncIntervalAction(() =>
                    {
                        shownCount++;
                        // Reads StickedIcons again at run time and sums the first shownCount
                        // prices times FeatureValue; for example, prices 2, 5, 1 with FeatureValue
                        // 10 give 20, 70, then 80.
                        _footer.SetTotalWin(_iconsHolder.StickedIcons
                            .OrderBy(i => i.Position.X)
                            .ThenBy(i => i.Position.Y)
                            .Take(shownCount)
                            .Sum(i => i.Icon.Price * _betManager.FeatureValue));
                    }, true));
                });

            // With no stuck icons nothing starts, not even the sound.
            if (actions.Count == 0)
            {
                return;
            }
            
            actions.Add(new FuncIntervalAction(() => _soundController.PlayCollectCoinsSound(), true));
            await _framePulse
                .StartActionAsync(new ParallelInterval(actions))
                .WithCancellation(token);
        }
    }
}
