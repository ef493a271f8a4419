/*
 * Rebuilds an in-progress regular re-spins round with a multiplier from the start-game response,
 * such as after the game reloads mid-feature. It restores the footer first, including the
 * free-spins win and counter when free spins are active. Then it switches to the re-spins slot
 * mode and enables the re-spins jackpot panel. It places the re-spin icons, sends the re-spin
 * start event and starts the music. Next it resets bonus-reel and hold-scatter progress. Last, it
 * runs highlight setup, the bonus-reel spin and the counter-panel show together and returns a task
 * that completes when all three finish.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Panel.Switcher;
using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Shared.Slot.RespinsSlot.ReSpinsWithModes;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Events;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot;
using TelmeRia.Slot.Slot.Slot137;
using TelmeRia.Slot.Slot.Slot305.Sounds;
using TelmeRia.Slot.Slot.Slot317.Config;
using TelmeRia.Slot.Slot.Slot317.HoldScat;
using TelmeRia.Slot.Slot.Slot317.ReSpins;
using TelmeRia.Slot.Slot.Slot317.ReSpins.StickyIcons;
using TelmeRia.Slot.Slot.Slot356.Configs;
using TelmeRia.Slot.Slot.Slot356.ReSpins.RegularReSpins;
using TelmeRia.Slot.Slot.Slot385.ReSpins.RegularReSpinsWithMultiplier.Highlight;
using TelmeRia.Slot.Slot.Slot385.ReSpins.RegularReSpinsWithMultiplier.WinProcessors;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Slots.Common;
using Slots.Common.Helpers;
using RespinEvents = TelmeRia.Slot.Events.RespinEvents;

namespace TelmeRia.Slot.Slot.Slot385.ReSpins.RegularReSpinsWithMultiplier
{
    internal class Slot385RecoveryRegularRsWithMultiplier : IRecoveryReSpinsProcessor
    {
        private readonly ISlot385HighlightFrameController _highlightFrameController;
        private readonly IFramePulse _framePulse;
        private readonly ISpinStopFooter _footer;
        private readonly IEventAggregator _eventAggregator;
        private readonly Slot317RespinConfig _respinConfig;
        private readonly Slot356SlotSwitcherConfig _switcherConfig;
        private readonly ISlotSwitcherControllerWithModes _slotSwitcher;
        private readonly IStartGameResponseProvider _startGameResponseProvider;
        private readonly Slot356IconsSetter _iconsSetter;
        private readonly Slot305GameMusicController _musicController;
        private readonly ISlot137RespinCounterPanel _counterPanel;
        private readonly Slot317HoldScatFeatureController _holdScatFeatureController;
        private readonly Slot317BonusReelController _bonusReelController;
        private readonly IActiveJackpotPanelController _jackpotPanel;
        /// <summary>
        /// Resolved from the condition provider by name once at construction and checked once in
        /// ProcessAsync.
        /// </summary>
        private readonly ICondition _freeSpinsActiveCondition;
        
        public string ReSpinsType { get; }

        public Slot385RecoveryRegularRsWithMultiplier(
            string reSpinsType,
            ISlot385HighlightFrameController highlightFrameController,
            IFramePulse framePulse, 
            ISpinStopFooter footer, 
            IEventAggregator eventAggregator, 
            Slot317RespinConfig respinConfig, 
            Slot356SlotSwitcherConfig switcherConfig, 
            ISlotSwitcherControllerWithModes slotSwitcher,
            IStartGameResponseProvider startGameResponseProvider,
            Slot356IconsSetter iconsSetter,
            Slot305GameMusicController musicController,
            ISlot137RespinCounterPanel counterPanel,
            Slot317HoldScatFeatureController holdScatFeatureController,
            Slot317BonusReelController bonusReelController,
            IConditionProvider conditionProvider,
            IActiveJackpotPanelController jackpotPanel)
        {
            ReSpinsType = reSpinsType;
            _highlightFrameController = highlightFrameController;
            _framePulse = framePulse;
            _footer = footer;
            _eventAggregator = eventAggregator;
            _respinConfig = respinConfig;
            _switcherConfig = switcherConfig;
            _slotSwitcher = slotSwitcher;
            _startGameResponseProvider = startGameResponseProvider;
            _iconsSetter = iconsSetter;
            _musicController = musicController;
            _counterPanel = counterPanel;
            _holdScatFeatureController = holdScatFeatureController;
            _bonusReelController = bonusReelController;
            _jackpotPanel = jackpotPanel;
            _freeSpinsActiveCondition = conditionProvider.GetCondition<ICondition>("IsFreeSpinsActive");
        }

        /// <summary>
        /// Not declared async, so a cancelled token makes ThrowIfCancellationRequested throw
        /// directly to the caller instead of returning a faulted task; everything before the return
        /// runs synchronously.
        /// </summary>
        public Task ProcessAsync(CancellationToken token)
        {
            // Uses the spin response embedded in the start-game response rather than the current
            // spin response, since recovery starts from the saved state.
            var spinResponse = _startGameResponseProvider.Response.SpinResponse;
            token.ThrowIfCancellationRequested();

            if (_freeSpinsActiveCondition.IsSatisfied())
            {
                _footer.SetWin((long)spinResponse.FreeSpinsAmount);
                _footer.SetFreeSpinMode(true);
                // The counter is given one less than the number of free-spin entries, e.g. 4
                // entries pass 3, alongside the total free spins and a fixed 1.
                _footer.SetFreeSpinsCounter(spinResponse.FreeSpins.Count - 1,
                    spinResponse.TotalFreeSpins, 1);
            }

            // Switches to the re-spins mode before icons are set and the round's event is sent, so
            // those act on the re-spins engines.
            _slotSwitcher.SwitchToReSpins(_switcherConfig.RegularReSpinsSlotMode);
            _jackpotPanel.EnablePanel("ReSpins");
            
            _footer.ToBusySpin();
            _footer.SetReSpinMode(true);
            // Places the re-spin icons on the reels after the footer is in re-spin mode.
            _iconsSetter.SetReSpinsIcons();
            // Sent without awaiting; the music starts right after regardless of how subscribers
            // handle the event.
            _eventAggregator.SendMessageAsync<RespinEvents.Start>();
            _musicController.PlayReSpinsMusic();

            //bonusReel
            _bonusReelController.Reset();
            // Called after Reset so the bonus reel's count is refreshed from a cleared state.
            _bonusReelController.UpdateCount();
            // Clears hold-scatter progress before the round's animations resume.
            _holdScatFeatureController.ResetProgress();
            // show counter panel
            var intervalAction = new SequenceInterval(
                _counterPanel.GetShowAction(spinResponse.ReSpinCount),
                new DelayAction(_respinConfig.RespinRetriggerDelay));
            // The three tasks run concurrently: highlight frames are created, the bonus reel
            // starts spinning, and the counter panel shows the saved re-spin count then holds for
            // the retrigger delay; the whole set is wrapped in the token's cancellation.
            return Task.WhenAll(
                    _highlightFrameController.CreateAndSetupAsync(token), 
                    _bonusReelController.StartSpinAsync(token).WithCancellation(token),
                    _framePulse
                        .StartActionAsync(intervalAction, token)
                        .WithCancellation(token)
                    )
                .WithCancellation(token);
        }
    }
}
