/*
 * Runs the bonus wheel mini-game from entry to clean-up. If the start-game response carries a
 * pending mini-game, it first restores the wheel and dog stage animations. It then shows the wheel
 * container and requests the result from the game service while the entrance plays. It spins,
 * stops on the sector the server picked, plays the slice win and passes the response to the result
 * processor, and finally hides the wheel and resets the stage animations. A jackpot prize, or a
 * restored jackpot mini-game, goes through the jackpot wheel flow instead, which waits for a
 * button click before asking the server again. The second class ticks a sound on each wedge change
 * while its Stopping flag is set.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Core.Utils;
using Slots.Common.Utils;
using Slots.Common.Helpers;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.CustomFreeSpinsIndicator;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot369.Wheel.Container;
using TelmeRia.Slot.Slot.Slot370.Api.Dto.MiniGame;
using TelmeRia.Slot.Slot.Slot370.Api.Models.Spin;
using TelmeRia.Slot.Slot.Slot370.Api.Models.StartGame;
using TelmeRia.Slot.Slot.Slot370.Api.Services;
using TelmeRia.Slot.Slot.Slot370.Configs;
using TelmeRia.Slot.Slot.Slot370.ErrorHandling;
using TelmeRia.Slot.Slot.Slot370.FakeReels;
using TelmeRia.Slot.Slot.Slot370.Features.FlyingPeppers.Data;
using TelmeRia.Slot.Slot.Slot370.Jackpots;
using TelmeRia.Slot.Wheel;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using XLog;

namespace TelmeRia.Slot.Slot.Slot370.Wheel
{
    public class Slot370BonusWheelProcessor
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("Slot370BonusWheelProcessor");

        private Slot370WheelContainerControlWrapper _slotControl;

        private Slot370WheelControllerFacade _wheelController;
        private ISlot370Service _gameService;
        private Slot370WheelConfig _wheelConfig;
        private ISpinStopFooter _footer;
        private readonly ICustomFreeSpinsIndicatorController _freeSpinsIndicatorController;

        private readonly Slot370WheelGameResultProcessor _resultProcessor;
        private readonly IFramePulse _framePulse;
        private readonly ISlot370WheelAnimProvider _wheelAnimProvider;
        private readonly Slot370JackpotPopupController _jackpotPopupController;
        private readonly IResponseProvider<Slot370MaasStartGameModel> _startResponseProvider;
        private readonly IResponseProvider<SpinResponse> _spinResponseProvider;
        private readonly Slot370WheelProgressDataProvider _dataProvider;
        private readonly ICondition _isInFreeSpinsCondition;
        private readonly Slot370TopTapesReplacer _topTapesReplacer;
        private readonly Slot370MainConfig _config;
        private readonly Slot370ErrorHandler _errorHandler;
        /// <summary>
        /// Stage shown on restore when free spins remain, in place of the saved checkpoint.
        /// </summary>
        private readonly int _wheelFinalState = 5;
        private readonly int _wheelSectorsInOneWedge = 5;
        /// <summary>
        /// Highest wedge id used as is (15); larger server wedge ids are remapped through
        /// WedgeServerMapping.
        /// </summary>
        private readonly int _wheelFinalWedge = 3 * 5;

        public Slot370BonusWheelProcessor(IFramePulse framePulse,
                                          IConditionProvider conditionProvider,
                                          ISlotStateProvider slotStateProvider,
                                          ISlotSceneProvider sceneProvider,
                                          Slot370WheelControllerFacade wheelController,
                                          ISlot370Service gameService,
                                          Slot370WheelGameResultProcessor resultProcessor,
                                          Slot370WheelConfig wheelConfig,
                                          ISpinStopFooter footer,
                                          ISlot370WheelAnimProvider wheelAnimProvider,
                                          Slot370JackpotPopupController jackpotPopupController,
                                          IResponseProvider<Slot370MaasStartGameModel> startResponseProvider,
                                          IResponseProvider<Slot370MaasSpinModel> responseProvider,
                                          IResponseProvider<SpinResponse> spinResponseProvider,
                                          Slot370TopTapesReplacer topTapesReplacer,
                                          Slot370MainConfig config,
                                          Slot370ErrorHandler errorHandler,
                                          ICustomFreeSpinsIndicatorController freeSpinsIndicatorController)

        {
            // The container wrapper and the progress data provider are built here from the
            // injected pieces, not injected themselves.
            _slotControl = new Slot370WheelContainerControlWrapper(wheelConfig, slotStateProvider, framePulse, spinResponseProvider, sceneProvider);
            // Looked up once by name; each IsSatisfied call reads the current free-spins state.
            _isInFreeSpinsCondition = conditionProvider.GetCondition<ICondition>("IS_IN_FREE_SPINS");
            _dataProvider = new Slot370WheelProgressDataProvider(responseProvider, startResponseProvider, slotStateProvider);
            _framePulse = framePulse;
            _wheelController = wheelController;
            _gameService = gameService;
            _resultProcessor = resultProcessor;
            _wheelConfig = wheelConfig;
            _footer = footer;
            _wheelAnimProvider = wheelAnimProvider;
            _jackpotPopupController = jackpotPopupController;
            _startResponseProvider = startResponseProvider;
            _spinResponseProvider = spinResponseProvider;
            _topTapesReplacer = topTapesReplacer;
            _config = config;
            _errorHandler = errorHandler;
            _freeSpinsIndicatorController = freeSpinsIndicatorController;
        }

        /// <summary>
        /// Entry point for one bonus round. Cancellation ends it quietly; any other exception is
        /// logged and handed to the error handler with the same token. A restored jackpot mini-game
        /// skips the normal flow entirely.
        /// </summary>
        public async Task ProcessBonus(CancellationToken token)
        {
            try
            {
                var isJackpotWheel = false;
                var isRestore = false;
                if (_startResponseProvider.Current.MiniGameInfo != null)
                {
                    isJackpotWheel = _startResponseProvider.Current.MiniGameInfo.Name == Slot370MiniGameType.JackpotWheel;
                    isRestore = true;
                    await RestoreWheelState(token);
                    // Cleared after the restore so a later call in this session runs as a fresh
                    // wheel game instead of restoring again.
                    _startResponseProvider.Current.MiniGameInfo = null;
                }

                if (isRestore)
                {
                    _topTapesReplacer.ReplaceTopTapes();

                    if (IsFreeSpinsRestore())
                    {
                        // During restored free spins the footer shows the accumulated win, not
                        // zero.
                        _footer.SetWin(_startResponseProvider.Current.AccumulatedWin, 0);
                    }
                }

                if (isJackpotWheel)
                {
                    await HandleJackpotWheelFlow(isRestore, token);
                    return;
                }

                await HandleNormalFlow(isRestore, token);
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception e)
            {
                Log.Error(e.Message);
                await _errorHandler.Handle(e, token);
            }
        }

        private bool IsFreeSpinsRestore()
        {
            return _isInFreeSpinsCondition.IsSatisfied();
        }

        private Task RestoreWheelState(CancellationToken token)
        {
            // With free spins still left at start-up, both animations jump to stage 5; otherwise
            // they go to the checkpoint from the progress data.
            var isFreeSpinRestore = _startResponseProvider.Current.FreeSpins.CurrentFreeSpinAmount > 0;
            var data = _dataProvider.GetData(true);
            // Wheel progress and dog are set together, and isStartGame true keeps the dog
            // explosion from playing on restore.
            return _framePulse.StartActionAsync(new SequenceInterval(new ParallelInterval(_wheelAnimProvider.UpdateWheelState(isFreeSpinRestore ? _wheelFinalState : data.Checkpoint),
                                                                                          _wheelAnimProvider.UpdateDogState(isFreeSpinRestore ? _wheelFinalState : data.Checkpoint, true))), token);
        }

        private async Task HandleNormalFlow(bool isRestore, CancellationToken token)
        {
            // The request starts before the container is shown, so the network call overlaps the
            // entrance animation and delay.
            var responsePromise = _gameService.MiniGameAsync();
            await _slotControl.ShowAsync(_isInFreeSpinsCondition, isRestore, token);

            if (!isRestore)
            {
                // Only a fresh entry waits 1250 ms for the move-down animation; a restore jumps
                // straight to the lowered state.
                await GameTimer.Wait(1250, _framePulse, token);
            }

            var response = await responsePromise;
            await _framePulse.StartActionAsync(_wheelAnimProvider.Spin(), token);
            await GameTimer.Wait(500, _framePulse, token);
            // The wedge is derived back from the flat sector index, e.g. wedge 2, section 3 gives
            // sector 13 and 13 / 5 = 2.
            var stopSectorId = GetStopSector(response);
            var wedge = stopSectorId / _wheelSectorsInOneWedge;

            // Если id сектора больше, чем есть в конфиге, берем из конфига соответствующий сектор клиента
            if (wedge > _wheelFinalWedge)
            {
                wedge = _config.WedgeServerMapping[wedge];
            }

            // The controller gets the sector index to land on, its wedge, and the prize for the
            // normal wheel.
            _wheelController.StopRotating(stopSectorId, wedge, response.WheelPrize);

            await GameTimer.Wait(_wheelConfig.TickingDelayDuration, _framePulse, token);
            // Completes on the controller's next WheelStopped event, after the ticking delay.
            await WheelStop(token);
            await GameTimer.Wait(_wheelConfig.GameCompleteDuration, _framePulse, token);
            await _slotControl.WinAnimationAsync(response.WheelPrize.SectionId, token);

            // A JACKPOT_WHEEL prize chains straight into the jackpot wheel as a fresh entry; every
            // other prize goes to the result processor.
            if (response.WheelPrize.PrizeType == Slot370WheelSectorType.JACKPOT_WHEEL)
            {
                await PlayJackpotWheelFlow(false, token);
            }
            else
            {
                await _resultProcessor.ProcessResult(response, token);
            }

            await _slotControl.HideAsync(_isInFreeSpinsCondition, token);
            await GameTimer.Wait(1000, _framePulse, token);

            // After hiding and a 1 s pause the normal wheel is set up again and left rotating for
            // the base game.
            _wheelController.InitializeNormalWheel();
            _wheelController.StartRotating();

            // Non-free-spin prizes reset the stages: to the last stage if the spin response still
            // shows free spins, otherwise to the first. A FREE_SPINS prize jumps to the last stage
            // and waits 1 s for it.
            if (response.WheelPrize.PrizeType != "FREE_SPINS")
            {
                _wheelAnimProvider.Reset(_spinResponseProvider.Current.FreeSpins.Count > 0 || _spinResponseProvider.Current.TotalFreeSpins > 0);
            }
            else
            {
                _wheelAnimProvider.FreeSpins();
                await GameTimer.Wait(1000, _framePulse, token);
            }

            if (isRestore)
            {
                // On restore the footer shows this mini-game's win.
                _footer.SetWin(response.WinInfo.WinAmount, 0);
            }
        }

        /// <summary>
        /// Turns one WheelStopped event into a task; the second lambda detaches the handler, and
        /// the token ends the wait early.
        /// </summary>
        private Task WheelStop(CancellationToken token)
        {
            return TaskUtils.FromEvent<IWheelSector>(e => _wheelController.WheelStopped += e,
                                                     e => _wheelController.WheelStopped -= e,
                                                     token).WithCancellation(token);
        }

        /// <summary>
        /// Used only for a restored jackpot mini-game. Unlike the normal flow, the normal wheel is
        /// initialized before the container hides, and the stage reset follows the free-spins
        /// condition rather than the spin response.
        /// </summary>
        private async Task HandleJackpotWheelFlow(bool isRestore, CancellationToken token)
        {
            await PlayJackpotWheelFlow(isRestore, token);

            _wheelController.InitializeNormalWheel();
            await _slotControl.HideAsync(_isInFreeSpinsCondition, token);
            await GameTimer.Wait(1000, _framePulse, token);
            _wheelController.StartRotating();
            _wheelAnimProvider.Reset(_isInFreeSpinsCondition.IsSatisfied());
        }

        /// <summary>
        /// Switches the art to the jackpot wheel and arms its button, then shows the container. It
        /// rotates until the player clicks and only then requests the jackpot result. After the
        /// stop and slice win it shows the jackpot popup, switches back to the default wheel and
        /// processes the result.
        /// </summary>
        private async Task PlayJackpotWheelFlow(bool isRestore, CancellationToken token)
        {
            _wheelAnimProvider.SwitchToJackpotWheel(isRestore);
            await _slotControl.ShowAsync(_isInFreeSpinsCondition, isRestore, token);

            if (!isRestore)
            {
                // Fresh entries wait the configured entrance time; a restored jackpot game is
                // already in place.
                await GameTimer.Wait(_wheelConfig.GameEntranceDuration, _framePulse, token);
            }

            _wheelController.InitializeJackpotWheel();
            _wheelController.StartRotating();

            // Completes when the button handler armed by SwitchToJackpotWheel fires.
            await _wheelAnimProvider.JackpotButtonClickTaskAsync(token);

            var jackpotResponse = await _gameService.MiniGameAsync();
            await _framePulse.StartActionAsync(_wheelAnimProvider.Spin(), token);
            await GameTimer.Wait(500, _framePulse, token);
            var stopSectorId = GetStopSector(jackpotResponse);
            var wedge = stopSectorId / _wheelSectorsInOneWedge;

            // Если id сектора больше, чем есть в конфиге, берем из конфига соответствующий сектор клиента
            if (wedge > _wheelFinalWedge)
            {
                wedge = _config.WedgeServerMapping[wedge];
            }

            // The jackpot wheel stops without a prize object, unlike the normal wheel.
            _wheelController.StopRotating(stopSectorId, wedge, null);

            await GameTimer.Wait(_wheelConfig.TickingDelayDuration, _framePulse, token);
            await WheelStop(token);
            await GameTimer.Wait(_wheelConfig.GameCompleteDuration, _framePulse, token);
            await _slotControl.JackpotWinAnimationAsync(jackpotResponse.WheelPrize.SectionId, token);

            await _jackpotPopupController.ShowJackpotAsync(jackpotResponse, token);
            _wheelAnimProvider.SwitchToDefaultWheel(isRestore);
            await _resultProcessor.ProcessResult(jackpotResponse, token);
            if (isRestore)
            {
                _footer.SetWin(jackpotResponse.WinInfo.WinAmount, 0);
            }
        }

        /// <summary>
        /// Flattens the server's wedge and section into one sector index, e.g. wedge 4, section 2
        /// gives 4 * 5 + 2 = 22. Wedge ids above 15 are first replaced through WedgeServerMapping,
        /// so wedge 16 maps to WedgeServerMapping[16] before multiplying.
        /// </summary>
        private int GetStopSector(Slot370MaasMinigameResponse response)
        {
            var wedge = response.WheelPrize.WedgeId;
            var section = response.WheelPrize.SectionId;

            // Если id сектора больше, чем есть в конфиге, берем из конфига соответствующий сектор клиента
            if (wedge > _wheelFinalWedge)
            {
                wedge = _config.WedgeServerMapping[wedge];
            }

            return wedge * _wheelSectorsInOneWedge + section;
        }
    }

    /// <summary>
    /// Jackpot wheel controller whose _pointer remembers the last wedge seen, as sector index / 5.
    /// It starts at -1 so the first sector change counts as a new wedge.
    /// </summary>
    public class Slot370JackpotWheelController : WheelController
    {
        private readonly TelmeRia.Slot.Slot.Slot369.Wheel.Container.Slot369WheelTickerSoundWrapper _ticker;
        private int _pointer = -1;
        private const int SectorsInWedge = 5;
        /// <summary>
        /// Set by callers; OnStopped clears it, so ticks sound only during a stop.
        /// </summary>
        public bool Stopping;
        public Slot370JackpotWheelController(IFramePulse framePulse,
                                             IReadOnlyList<IWheelSector> sectors,
                                             IReadOnlyList<IWheelState> states,
                                             ISectorDetector sectorDetector,
                                             Slot369WheelTickerSoundWrapper ticker,
                                             int startSectorIndex = 0,
                                             WheelSegmentType segmentType = WheelSegmentType.BounceIn) : base(framePulse,
                                                                                                              sectors,
                                                                                                              states,
                                                                                                              sectorDetector,
                                                                                                              startSectorIndex,
                                                                                                              segmentType)
        {
            _ticker = ticker;
        }
        protected override void OnSectorChanged()
        {
            base.OnSectorChanged();
            if (BigSectorChanged())
            {
                if (Stopping)
                {
                    _ticker.Tick();
                }

                // Sectors 10 to 14 all fall in wedge 2, so moving among them leaves the pointer
                // unchanged and plays no tick.
                _pointer = _currentSector.Index / SectorsInWedge;
            }
        }

        protected override void OnStopped()
        {
            base.OnStopped();
            Stopping = false;
        }

        private bool BigSectorChanged()
        {
            return _currentSector.Index / SectorsInWedge != _pointer;
        }
    }
}
