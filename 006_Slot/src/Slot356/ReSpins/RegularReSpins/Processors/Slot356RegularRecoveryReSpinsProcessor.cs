/*
 * Restores a regular re-spins session from the start game response when play resumes. If free
 * spins are active, the footer's free spins win, mode and counter are restored first. It then
 * switches to the regular re-spins slot mode, enables the "ReSpins" jackpot panel, puts the footer
 * into re-spin mode and sets the re-spin icons. It sends Start, plays re-spins music, and resets
 * the bonus reel and the hold scat progress. Finally it starts the bonus reel spin and the counter
 * show sequence together, and the returned task completes when both finish.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Panel.Switcher;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Shared.Slot.RespinsSlot.ReSpinsWithModes;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Events.RespinEvents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot137;
using TelmeRia.Slot.Slot.Slot305.Sounds;
using TelmeRia.Slot.Slot.Slot317.Config;
using TelmeRia.Slot.Slot.Slot317.HoldScat;
using TelmeRia.Slot.Slot.Slot317.ReSpins;
using TelmeRia.Slot.Slot.Slot356.Configs;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Slots.Common;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot356.ReSpins.RegularReSpins.Processors
{
    internal class Slot356RegularRecoveryReSpinsProcessor : IRecoveryReSpinsProcessor
    {
        public string ReSpinsType { get; }
        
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
        private readonly ICondition _freeSpinsActiveCondition;

        public Slot356RegularRecoveryReSpinsProcessor(string reSpinsType, 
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
        
        public Task ProcessAsync(CancellationToken token)
        {
            // The spin response comes from the start game response, not from the current spin
            // response provider that the other processors use.
            var response = _startGameResponseProvider.Response.SpinResponse;
            // This method is not async, so a cancelled token throws directly to the caller before
            // any footer or mode change is made.
            token.ThrowIfCancellationRequested();
            
            if (_freeSpinsActiveCondition.IsSatisfied())
            {
                _footer.SetWin((long)response.FreeSpinsAmount, 0);
                _footer.SetFreeSpinMode(true);
                // The counter is given one less than the number of free spin entries, out of
                // TotalFreeSpins. For example, 4 entries and 10 total give SetFreeSpinsCounter(3,
                // 10, 1).
                _footer.SetFreeSpinsCounter(response.FreeSpins.Count - 1, response.TotalFreeSpins, 1);
            }
            
            // The mode switch comes after the free spins footer restore and before the re-spin
            // footer and icon setup.
            _slotSwitcher.SwitchToReSpins(_switcherConfig.RegularReSpinsSlotMode);
            _jackpotPanel.EnablePanel("ReSpins");

            _footer.ToBusySpin();
            _footer.SetReSpinMode(true);
            _iconsSetter.SetReSpinsIcons();
            
            _eventAggregator.SendMessageAsync<Start>();
            _musicController.PlayReSpinsMusic();
            // The bonus reel is reset before its count is updated, so the count is rebuilt from a
            // cleared state.
            _bonusReelController.Reset();
            _bonusReelController.UpdateCount();
            _holdScatFeatureController.ResetProgress();

            // The counter shows the response's full ReSpinCount, then the configured retrigger
            // delay runs. DelayAction takes a float, so the config value is cast.
            var sequenceInterval = new SequenceInterval(new AbstractIntervalAction[]
            {
                _counterPanel.GetShowAction(response.ReSpinCount),
                new DelayAction((float)_respinConfig.RespinRetriggerDelay)
            });
            
            // The bonus reel spin and the counter sequence run concurrently, and the whole task
            // finishes only when the slower of the two completes.
            return Task.WhenAll(
                    _bonusReelController.StartSpinAsync(token).WithCancellation(token),
                    sequenceInterval.StartActionAsync(_framePulse, token).WithCancellation(token))
                .WithCancellation(token);
        }
    }
}
