/*
 * Tears down free spins and brings back the regular game once the end popup has been shown. After
 * the popup it switches to the configured regular engine and hides the free-spins widgets: the
 * booster zone for the mode that was playing, and the jackpot progress. It then refreshes the fake
 * reels and restores the base-game state: the buy-bonus flag, jackpot anticipation, reel progress,
 * the progress panel and flow, and the bet progress state. It undoes what the start and recovery
 * workers set up, so any widget added there needs a matching step here.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Popups.FreeSpins.Controllers;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot261.SpinProgress;
using TelmeRia.Slot.Slot.Slot376.Configs;
using TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.BoosterZone;
using TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.CustomCounters;
using TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.JackpotsProgression;
using TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.Providers;
using TelmeRia.Slot.Slot.Slot376.Features.WildProgressByBet;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Animation.Anticipation;
using TelmeRia.Slot.Footer;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.Workers
{
    public class Slot376FreeSpinsEndWorker : IWorker
    {
        private readonly IFakeReelsController _fakeReelsController;
        private readonly IMultiModeSlotSwitcher _slotSwitcher;
        private readonly Slot376ParamsConfig _paramsConfig;
        private readonly ISlot261SpinProgressController _spinProgressController;
        private readonly Slot376SpinReelProgressController _spinReelProgressController;
        private readonly ISlot376SpinProgressPanelController _spinProgressPanelController;
        private readonly Slot376ProgressComponent _progressComponent;
        private readonly GameFeatureManager _betManager;
        private readonly ISlot376FreeSpinsInfoProvider _freeSpinsInfoProvider;
        private readonly ISlot376BoosterZoneController _boosterZoneController;
        private readonly ISlot376JackpotUpdateProgress _jackpotUpdateProgressController;
        private readonly ISocialJackpotItemAnticipationController _socialJackpotItemAnticipationController;
        private readonly IFreeSpinEndPopupController _endPopupController;
        private readonly MaasDefaultBetManager _maasDefaultBetManager;

        public Slot376FreeSpinsEndWorker(
            IFakeReelsController fakeReelsController,
            IMultiModeSlotSwitcher slotSwitcher,
            Slot376ParamsConfig paramsConfig,
            ISlot261SpinProgressController spinProgressController,
            Slot376SpinReelProgressController spinReelProgressController,
            ISlot376SpinProgressPanelController spinProgressPanelController,
            Slot376ProgressComponent progressComponent,
            GameFeatureManager betManager,
            ISlot376BoosterZoneController boosterZoneController,
            ISlot376FreeSpinsInfoProvider freeSpinsInfoProvider,
            ISlot376JackpotUpdateProgress jackpotUpdateProgressController,
            ISocialJackpotItemAnticipationController socialJackpotItemAnticipationController,
            IFreeSpinEndPopupController endPopupController,
            MaasDefaultBetManager maasDefaultBetManager)
        {
            _fakeReelsController = fakeReelsController;
            _slotSwitcher = slotSwitcher;
            _paramsConfig = paramsConfig;
            _spinProgressController = spinProgressController;
            _spinReelProgressController = spinReelProgressController;
            _spinProgressPanelController = spinProgressPanelController;
            _progressComponent = progressComponent;
            _betManager = betManager;
            _boosterZoneController = boosterZoneController;
            _freeSpinsInfoProvider = freeSpinsInfoProvider;
            _jackpotUpdateProgressController = jackpotUpdateProgressController;
            _socialJackpotItemAnticipationController = socialJackpotItemAnticipationController;
            _endPopupController = endPopupController;
            _maasDefaultBetManager = maasDefaultBetManager;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            // The mode is read before any engine switch, so the zone hidden below belongs to the
            // free-spins mode that just ended.
            var fsMode = _freeSpinsInfoProvider.GetCurrentMode();

            // All board changes wait until the end popup task completes, so the free-spins layout
            // stays visible behind the popup.
            await _endPopupController.ShowPopupAsync(token);

            await _slotSwitcher.SwitchAsync(_paramsConfig.RegularEngineIndex, token);
            // The index is EngineMode minus one, the same zone index the start and recovery
            // workers passed to ShowBoosterZone.
            _boosterZoneController.HideBoosterZone(fsMode.EngineMode - 1);
            _jackpotUpdateProgressController.Hide();
            _fakeReelsController.UpdateFakeReels();

            await _slotSwitcher.SwitchAsync(_paramsConfig.RegularEngineIndex, token);
            
            // The buy-bonus flag is cleared here, so a bought round does not leave the default bet
            // manager in feature mode for later base spins.
            _maasDefaultBetManager.IsBuyBonusFeatureActive = false;
            _socialJackpotItemAnticipationController.Disable();
            // These lines re-show the reel progress and progress panel that the start and recovery
            // workers hid when free spins began.
            _spinReelProgressController.ShowReelProgress();
            _spinProgressPanelController.SetEnabled(true);
            // RunFlow is called with false. Its meaning is decided inside the progress component.
            _progressComponent.RunFlow(false);
            // The bet progress state is restored last, from the feature value of the game feature
            // manager, and is awaited so the worker finishes only after it applies.
            await _spinProgressController.SetBetStateAsync(_betManager.FeatureValue, token);
        }
    }
}
