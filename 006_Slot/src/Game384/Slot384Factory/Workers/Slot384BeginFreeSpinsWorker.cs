/*
 * Opens free spins by putting the footer in free-spin mode and switching the slot to the engine
 * set of the current free-spins mode. It then fills that mode's first engine with random regular
 * icons and waits a moment. Finally it announces the start with the counts from the current spin
 * response and resumes the game state machine. The mode is read once and used for both the switch
 * and the engine lookup, so both follow the same mode. An exception from any await propagates and
 * skips the resume.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Ext.Utils;
using Slots.Common;
using Slots.Common.Helpers;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot384.Model;
using TelmeRia.Slot.Slot.Slot384.Configs;
using TelmeRia.Slot.Slot.Slot384.Providers.FreeSpins;
using TelmeRia.Slot.Slot.Slot384.Icons;
using TelmeRia.Shared.Slot.Events;

namespace TelmeRia.Slot.Slot.Slot384.Workers
{
    public class Slot384BeginFreeSpinsWorker : IWorker
    {
        /// <summary>
        /// Pause passed to GameTimer.Wait, paced by the frame pulse, before the start message is
        /// sent.
        /// </summary>
        private const int IndicatorUpdateDelay = 1000;
        private readonly IMultiModeSlotSwitcher _slotSwitcher;
        private readonly ISpinStopFooter _footer;
        private readonly ISlot384FreeSpinModeProvider _freeSpinsModeProvider;
        private readonly IFramePulse _framePulse;
        private readonly IDefaultSwitcherConfig _switcherConfig;
        private readonly Slot384MainConfig _config;
        private readonly Slot384IconSwitcher _iconSwitcher;
        private readonly IResponseProvider<Slot384MaasSpinModel> _maasResponseProvider;
        private readonly IEventAggregator _eventAggregator;
        private readonly IGameStateMachine _stm;

        public Slot384BeginFreeSpinsWorker(
            IMultiModeSlotSwitcher slotSwitcher,
            ISpinStopFooter footer,
            ISlot384FreeSpinModeProvider freeSpinsModeProvider,
            IFramePulse framePulse,
            IDefaultSwitcherConfig switcherConfig,
            Slot384MainConfig config,
            Slot384IconSwitcher iconSwitcher,
            IResponseProvider<Slot384MaasSpinModel> maasResponseProvider,
            IEventAggregator eventAggregator,
            IGameStateMachine stm)
        {
            _slotSwitcher = slotSwitcher;
            _footer = footer;
            _freeSpinsModeProvider = freeSpinsModeProvider;
            _framePulse = framePulse;
            _switcherConfig = switcherConfig;
            _config = config;
            _iconSwitcher = iconSwitcher;
            _maasResponseProvider = maasResponseProvider;
            _eventAggregator = eventAggregator;
            _stm = stm;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            try
            {
                _footer.SetFreeSpinMode(true);
                var mode = _freeSpinsModeProvider.GetCurrentMode();
                await _slotSwitcher.SwitchAsync(mode, token);

                // First throws if no switcher entry has this mode; only the entry's first engine
                // index gets new icons.
                var engineIndex = _switcherConfig.SlotSwitchers.First(x => x.GameMode == mode).EngineIndexes[0];
                // Mode 0 is skipped: GetFreeSpinIconReels reads FreeSpinReelSizes[fsMode - 1],
                // which would be index -1.
                if (mode > 0)
                {
                    _iconSwitcher.SetCurrentIconsForEngine(engineIndex, GetFreeSpinIconReels(mode));
                }

                await GameTimer.Wait(IndicatorUpdateDelay, _framePulse, token).WithCancellation(token);

                var currentResponse = _maasResponseProvider.Current;
                // The first argument is always 0; the totals and current count come from the
                // Slot384 response model rather than the plain spin response.
                _eventAggregator.SendMessage(new Started(0, currentResponse.TotalFreeSpinCount,
                    currentResponse.CurrentFreeSpinCount, currentResponse.FreeSpinMode));

                // Reached only if the switch and the wait finished without an exception.
                _stm.Resume();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Builds a reels-by-rows grid of random regular icons with one row more than the mode's
        /// configured size. For example, an entry of [5, 4] returns 5 lists of 5 icons each. fsMode
        /// counts from 1.
        /// </summary>
        private List<List<int>> GetFreeSpinIconReels(int fsMode)
        {
            var reelsCount = _config.ParamsConfig.FreeSpinReelSizes[fsMode - 1][0];
            var lineCount = _config.ParamsConfig.FreeSpinReelSizes[fsMode - 1][1] + 1;
            var reels = new List<List<int>>();
            for (var reelIndex = 0; reelIndex < reelsCount; ++reelIndex)
            {
                var line = new List<int>();
                for (var lineIndex = 0; lineIndex < lineCount; ++lineIndex)
                {
                    line.Add(_config.Icons.RegularIcons.RandomElement());
                }

                reels.Add(line);
            }

            return reels;
        }
    }
}
