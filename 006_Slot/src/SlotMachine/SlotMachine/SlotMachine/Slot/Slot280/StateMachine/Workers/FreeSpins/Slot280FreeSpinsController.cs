/*
 * Runs the Slot280 free spins phases for the state machine: begin, retrigger, end and recovery.
 * Begin and end read the base-game and free-spins modes and the winning slot index from the
 * current response. They copy reels between the two modes, toggle the select-game button, send
 * Started or Ended, switch the slot view, and show start or end popups. Super free spins
 * conditions choose between the super and regular popup and music. Recovery uses the start-game
 * response instead of the current one. A separate worker stops all reel engines at the end of a
 * free spin.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.FreeSpinsLogic.ControllerLogic;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.FreeSpins.Data.Calculator;
using TelmeRia.Shared.Popups.FreeSpins.Data.Start;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot280.Config.Regular;
using TelmeRia.Slot.Slot.Slot280.ReelCopier;
using TelmeRia.Slot.Slot.Slot280.Popups.EndFreeSpins;
using TelmeRia.Slot.Slot.Slot280.Popups.RetriggerFreeSpins;
using TelmeRia.Slot.Slot.Slot280.Popups.StartFreeSpins;
using TelmeRia.Slot.Slot.Slot280.Music;
using TelmeRia.Slot.Slot.Slot280.SelectGame;
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher;
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher.SlotModes;
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher.SlotModes.ModeHolders;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Slots.Common;
using Slots.Common.BlockingAction;
using Slots.Common.Helpers;
using System.Threading;
using System.Threading.Tasks;
using XLog;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Slot.Slot.Slot280.StateMachine.Workers.FreeSpins
{
    internal class Slot280FreeSpinsController : IFreeSpinsController
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("Slot280FreeSpinsController");

        private readonly IFramePulse _framePulse;
        private readonly ISpinStopFooter _footer;
        private readonly Slot280ReelCopier _reelCopier;
        private readonly ISlot280RegularConfig _regularConfig;
        private readonly IEventAggregator _eventAggregator;
        private readonly ISlot280SlotSwitcherController _switcher;
        private readonly Slot280BaseGameModeHolder _baseGameModeHolder;
        private readonly Slot280FreeSpinsModeHolder _freeSpinsModeHolder;
        private readonly Slot280SelectGameController _selectGameController;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IStartGameResponseProvider _startGameResponseProvider;
        private readonly IMachineOpenPopupManager _machineOpenPopupManager;
        private readonly IFreeSpinQuantityCalculator _freeSpinCalculator;
        private readonly IStartFreeSpinsPopupDataProvider _dataProvider;
        private readonly Slot280GameMusicController _musicController;
        private readonly ISlotStateProvider _slotStateProvider;
        /// <summary>
        /// Three separate conditions. The start one chooses the begin popup and music, the active
        /// one chooses recovery music, and the end one is passed into the end popup data.
        /// </summary>
        private readonly ICondition _startSuperFreeSpinsCondition;
        private readonly ICondition _activeSuperFreeSpinsCondition;
        private readonly ICondition _endSuperFreeSpinsCondition;

        public Slot280FreeSpinsController(
            IFramePulse framePulse,
            ISpinStopFooter footer,
            Slot280ReelCopier reelCopier,
            ISlot280RegularConfig regularConfig,
            IEventAggregator eventAggregator,
            ISlot280SlotSwitcherController switcher,
            Slot280BaseGameModeHolder baseGameModeHolder,
            Slot280FreeSpinsModeHolder freeSpinsModeHolder,
            Slot280SelectGameController selectGameController,
            IResponseProvider<SpinResponse> responseProvider,
            IStartGameResponseProvider startGameResponseProvider,
            IMachineOpenPopupManager machineOpenPopupManager,
            IFreeSpinQuantityCalculator freeSpinCalculator,
            IStartFreeSpinsPopupDataProvider dataProvider,
            Slot280GameMusicController musicController,
            ISlotStateProvider slotStateProvider,
            IConditionProvider conditionProvider)
        {
            _framePulse = framePulse;
            _footer = footer;
            _reelCopier = reelCopier;
            _regularConfig = regularConfig;
            _eventAggregator = eventAggregator;
            _switcher = switcher;
            _baseGameModeHolder = baseGameModeHolder;
            _freeSpinsModeHolder = freeSpinsModeHolder;
            _selectGameController = selectGameController;
            _responseProvider = responseProvider;
            _startGameResponseProvider = startGameResponseProvider;
            _machineOpenPopupManager = machineOpenPopupManager;
            _freeSpinCalculator = freeSpinCalculator;
            _dataProvider = dataProvider;
            _musicController = musicController;
            _slotStateProvider = slotStateProvider;
            _startSuperFreeSpinsCondition = conditionProvider.GetCondition<ICondition>("IsSuperFreeSpinsStarted");
            _activeSuperFreeSpinsCondition = conditionProvider.GetCondition<ICondition>("IsSuperFreeSpinsActive");
            _endSuperFreeSpinsCondition = conditionProvider.GetCondition<ICondition>("IsSuperFreeSpinsEnded");
        }

        /// <summary>
        /// Reels are copied from the base-game mode into the free-spins mode for the winning slot
        /// before the switcher activates free spins. The select-game button is hidden for the whole
        /// phase.
        /// </summary>
        public async Task BeginFreeSpinsAsync(CancellationToken token)
        {
            var response = _responseProvider.Current;
            var bgMode = _baseGameModeHolder.GetModeFromServerResponse(response);
            var fsMode = _freeSpinsModeHolder.GetModeFromServerResponse(response);
            var slotIndex = response.GetGameZoneWinIndexFeature().Index;

            Log.Info($"BeginFreeSpinsAsync: bgMode={bgMode}, fsMode={fsMode}, slotIndex={slotIndex}");
            _reelCopier.CopyReels(bgMode, fsMode, slotIndex);
            _selectGameController.SetSelectGameButtonVisible(false);

            // Started carries 0, the response's TotalFreeSpins, its FreeSpins count and
            // freeSpinModeId.
            _eventAggregator.SendMessage(new Started(0, response.TotalFreeSpins, _responseProvider.Current.FreeSpins.Count,
                _responseProvider.Current.freeSpinModeId));

            await _switcher.ActivateFreeSpinsAsync(bgMode, fsMode, token);

            // Music is faded out before the start popup. Free spins music begins only after the
            // popup task finishes, and WithCancellation lets the token end the wait early.
            _musicController.StopAllMusicWithFade();
            await ShowFreeSpinsStartPopupAsync(fsMode, token)
                .WithCancellation(token);
            // This checks the same start condition that picks the popup in
            // ShowFreeSpinsStartPopupAsync, so super music follows the super popup while the
            // condition's value is unchanged.
            if (_startSuperFreeSpinsCondition.IsSatisfied())
            {
                _musicController.PlaySuperFreeSpinsMusic();
            }
            else
            {
                _musicController.PlayFreeSpinsMusic();
            }
        }

        /// <summary>
        /// A retrigger only shows a popup; modes, reels and music are not touched.
        /// </summary>
        public Task RetriggerFreeSpinsAsync(CancellationToken token)
        {
            return ShowFreeSpinsRetriggerPopupAsync(token);
        }

        /// <summary>
        /// Reverses BeginFreeSpinsAsync. Steps in order: busy footer, WinboxUpdateDelay wait on the
        /// frame pulse, music fade, end popup, Ended, reel copy from free-spins back to base-game
        /// mode, base game switch, then the select-game button is shown again.
        /// </summary>
        public async Task EndFreeSpinsAsync(CancellationToken token)
        {
            var response = _responseProvider.Current;
            var bgMode = _baseGameModeHolder.GetModeFromServerResponse(response);
            var fsMode = _freeSpinsModeHolder.GetModeFromServerResponse(response);
            var slotIndex = response.GetGameZoneWinIndexFeature().Index;

            Log.Info($"EndFreeSpinsAsync: bgMode={bgMode}, fsMode={fsMode}, slotIndex={slotIndex}");

            _footer.ToBusySpin();
            await Monosyne.GameTimer.Wait(
                _regularConfig.WinboxUpdateDelay,
                _framePulse, token).WithCancellation(token);
            _musicController.StopAllMusicWithFade();

            await ShowFreeSpinsEndPopupAsync(fsMode, token).WithCancellation(token);

            _eventAggregator.SendMessage<Ended>();

            _reelCopier.CopyReels(fsMode, bgMode, slotIndex);
            
            // The footer is set to busy-spin again here and once more after the switch completes,
            // so it is reapplied after each long step.
            _footer.ToBusySpin();

            // Base game music is started here only during autospins. Otherwise this method starts
            // no music after the fade.
            if (_slotStateProvider.IsAutospins)
            {
                _musicController.PlayBaseGameMusic();
            }
            await _switcher.ActivateBaseGameAsync(fsMode, bgMode, token);
            _selectGameController.SetSelectGameButtonVisible(true);

            _footer.ToBusySpin();
        }

        /// <summary>
        /// Rebuilds free spins state from the start-game response rather than the current spin
        /// response. It shows no popup, does not await the switcher and returns an already
        /// completed task.
        /// </summary>
        public Task RecoveryFreeSpinsAsync(CancellationToken token)
        {
            var response = _startGameResponseProvider.Response.SpinResponse;
            _eventAggregator.SendMessage(new Started(0, response.TotalFreeSpins, response.FreeSpins.Count,
                response.freeSpinModeId));
            _selectGameController.SetSelectGameButtonVisible(false);

            var fsMode = _freeSpinsModeHolder.GetModeFromServerResponse(response);

            Log.Info($"RecoveryFreeSpinsAsync: fsMode={fsMode}");
            // The synchronous switch receives fsMode for both arguments.
            _switcher.ActivateFreeSpins(fsMode, fsMode);
            // Recovery music uses the active condition, not the start condition used in
            // BeginFreeSpinsAsync.
            if (_activeSuperFreeSpinsCondition.IsSatisfied())
            {
                _musicController.PlaySuperFreeSpinsMusic();
            }
            else
            {
                _musicController.PlayFreeSpinsMusic();
            }

            return Task.CompletedTask;
        }

        private Task ShowFreeSpinsStartPopupAsync(Slot280GameMode mode, CancellationToken token)
        {
            var currentResponse = _responseProvider.Current;
            var previousResponse = _responseProvider.Previous;
            var freeSpinsQuantity = _freeSpinCalculator.GetFreeSpinsQuantity();
            // The first value falls back to 0 when there is no previous response. The quantity
            // comes from the calculator, not from the response.
            var dto = new Slot280StartFreeSpinDto(
                previousResponse?.CurrentFreeSpins ?? 0,
                currentResponse.TotalFreeSpins,
                freeSpinsQuantity,
                currentResponse.freeSpinModeId,
                mode);

            // Super and regular start popups use different controllers but the same
            // FreeSpinsStartPopup command type and data.
            if (_startSuperFreeSpinsCondition.IsSatisfied())
            {
                return ShowStartSuperFreeSpinsPopupAsync(dto, token);
            }
            return ShowStartFreeSpinsPopupAsync(dto, token);
        }

        private Task ShowStartFreeSpinsPopupAsync(Slot280StartFreeSpinDto dto, CancellationToken token)
        {
            return _machineOpenPopupManager
                .OpenPopupAsync<Slot280FreeSpinsStartPopupController, Slot280StartFreeSpinDto, Unit>(dto, token,
                    BlockingActionCommandType.FreeSpinsStartPopup, true, BlockingActionSource.Machine);
        }

        private Task ShowStartSuperFreeSpinsPopupAsync(Slot280StartFreeSpinDto dto, CancellationToken token)
        {
            return _machineOpenPopupManager
                .OpenPopupAsync<Slot280SuperFreeSpinsStartPopupController, Slot280StartFreeSpinDto, Unit>(dto, token,
                    BlockingActionCommandType.FreeSpinsStartPopup, true, BlockingActionSource.Machine);
        }

        /// <summary>
        /// Retrigger reuses the FreeSpinsStartPopup command type, with generic
        /// StartFreeSpinsPopupDto data from the data provider.
        /// </summary>
        private Task ShowFreeSpinsRetriggerPopupAsync(CancellationToken token)
        {
            return _machineOpenPopupManager.OpenPopupAsync<Slot280FreeSpinsRetriggerPopupController, StartFreeSpinsPopupDto,
                    Unit>(_dataProvider.GetPopupData(), token,
                    BlockingActionCommandType.FreeSpinsStartPopup, true, BlockingActionSource.Machine);
        }

        private Task ShowFreeSpinsEndPopupAsync(Slot280GameMode mode, CancellationToken token)
        {
            var currentResponse = _responseProvider.Current;
            // The end condition's result is passed as the last value, so a single end popup
            // controller serves both regular and super free spins.
            var dto = new Slot280EndFreeSpinDto(
                currentResponse.FreeSpinsAmount,
                currentResponse.TotalFreeSpins,
                currentResponse.freeSpinModeId,
                mode,
                _endSuperFreeSpinsCondition.IsSatisfied());

            return _machineOpenPopupManager.OpenPopupAsync<Slot280FreeSpinsEndPopupController, Slot280EndFreeSpinDto, Unit>(dto, token,
                BlockingActionCommandType.FreeSpinsEndPopup, true, BlockingActionSource.Machine);
        }
    }

    /// <summary>
    /// Stops every reel engine after a free spin. It has no anticipation delay, landing animation
    /// or music fade, and every engine waits for its own slot stop.
    /// </summary>
    public class Slot280FreeSpinStopWorker : IWorker
    {
        private readonly IFramePulse _framePulse;
        private readonly IReelSoundModel _soundModel;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IMultiEngineResponseHolder _responseHolder;

        public Slot280FreeSpinStopWorker(
            IFramePulse framePulse,
            IReelSoundModel soundModel,
            IMultiReelEngine multiReelEngine,
            IMultiEngineResponseHolder responseHolder)
        {
            _framePulse = framePulse;
            _soundModel = soundModel;
            _multiReelEngine = multiReelEngine;
            _responseHolder = responseHolder;
        }

        private AbstractIntervalAction GetEngineStopAction(int engineIndex)
        {
            var slotStopAction = new SlotStopActionBuilder(
                    _multiReelEngine.ReelEngines[engineIndex],
                    _soundModel,
                    BuildType.Lazy)
                .AddReelStopSound()
                .AddReelStopAction(
                    (rb, reelIndex) =>
                    {
                        // Each reel stops on its SubViewReels symbols and is waited on until
                        // stopped, and only then are all anticipations stopped.
                        rb.AddReelStop(_responseHolder.SubViewReels[engineIndex][reelIndex])
                            .AddWaitReelStop()
                            .AddStopAllAnticipations();
                    },
                    BuildType.Lazy)
                .AddWaitSlotStop()
                .Build();

            return slotStopAction;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            // The engines' stop actions are joined by
            // MultiEngineUtils.CreateAllEnginesParallelAction, and the returned task completes
            // when StartActionSafeAsync does.
            var stopAction = MultiEngineUtils.CreateAllEnginesParallelAction(
                _multiReelEngine.ReelEngines, i => GetEngineStopAction(i));
            return _framePulse.StartActionSafeAsync(stopAction, token);
        }
    }
}
