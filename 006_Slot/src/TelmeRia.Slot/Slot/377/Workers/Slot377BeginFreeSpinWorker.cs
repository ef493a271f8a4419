/*
 * Prepares the screen for free spins as one worker step. In order, it shows the free-spin
 * background, replaces the top tapes, fills engine 0 with empty icons, clears the footer win and
 * announces StartFreeSpins. The returned task completes after a GameTimer wait of
 * IndicatorUpdateDelay driven by the frame pulse, or when the token is cancelled.
 */
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot273.Icons;
using TelmeRia.Slot.Slot.Slot377.Components;
using TelmeRia.Slot.Slot.Slot377.Configs;
using TelmeRia.Slot.Slot.Slot377.Events;
using TelmeRia.Slot.Slot.Slot377.FakeReels;
using TelmeRia.Slot.Slot.Slot377.Icons;
using Monosyne;
using Monosyne.Ext.Utils;
using Slots.Common;
using Slots.Common.Helpers;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot377.Workers
{
    public class Slot377BeginFreeSpinWorker : IWorker
    {
        /// <summary>
        /// Length of the GameTimer wait after the start message; this wait is the only part of the
        /// step that the caller awaits.
        /// </summary>
        private const int IndicatorUpdateDelay = 500;

        private readonly ISpinStopFooter _footer;
        private readonly IEventAggregator _eventAggregator;
        private readonly Slot273IconsSwitcher _iconsSwitcher;
        private readonly Slot377ParamsConfig _paramsConfig;
        private readonly Slot377IconsConfig _iconsConfig;
        private readonly ISlot377MultiEngineFakeReelsController _fakeReelsController;
        private readonly IFramePulse _framePulse;
        private readonly Slot377CustomBackgroundComponent _backgroundComponent;
        private readonly Slot377TopTapesReplacer _tapesReplacer;

        public Slot377BeginFreeSpinWorker(
            IEventAggregator eventAggregator,
            ISpinStopFooter footer,
            Slot273IconsSwitcher iconsSwitcher,
            Slot377ParamsConfig paramsConfig,
            Slot377IconsConfig iconsConfig,
            ISlot377MultiEngineFakeReelsController fakeReelsController,
            Slot377TopTapesReplacer tapesReplacer,
            IFramePulse framePulse,
            Slot377CustomBackgroundComponent backgroundComponent)
        {
            _footer = footer;
            _iconsSwitcher = iconsSwitcher;
            _paramsConfig = paramsConfig;
            _iconsConfig = iconsConfig;
            _fakeReelsController = fakeReelsController;
            _tapesReplacer = tapesReplacer;
            _framePulse = framePulse;
            _backgroundComponent = backgroundComponent;
            _eventAggregator = eventAggregator;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            // The visual changes all run synchronously before the wait. SendMessageAsync is not
            // awaited, so subscribers may still be handling StartFreeSpins while the timer runs.
            _backgroundComponent.ShowFreeSpinBackground();
            _tapesReplacer.ReplaceTopTapes();
            // Engine 0 receives a full grid of EmptyIconId, so no symbols from the previous spin
            // remain when free spins begin.
            _iconsSwitcher.SetCurrentIconsForEngine(0, GetEmptyIconReels());
            _footer.ResetWin();
            _eventAggregator.SendMessageAsync(new Slot377Events.StartFreeSpins()); 
            // The wait advances with the frame pulse, and the token goes both to the timer and to
            // WithCancellation.
            return GameTimer.Wait(IndicatorUpdateDelay, _framePulse, token)
                .WithCancellation(token);
        }

        /// <summary>
        /// Builds ReelCount lists that each hold LineCount copies of EmptyIconId, indexed reel
        /// first, then row. For example, 5 reels and 3 lines give 5 lists of 3 entries.
        /// </summary>
        private List<List<int>> GetEmptyIconReels()
        {
            var reels = new List<List<int>>();
            
            for (var reel = 0; reel < _paramsConfig.ReelCount; reel++)
            {
                var reelIcons = new List<int>();
                for (var row = 0; row < _paramsConfig.LineCount; row++)
                {
                    reelIcons.Add(_iconsConfig.EmptyIconId);
                }
                reels.Add(reelIcons);
            }
            
            return reels;
        }
    }
} 
