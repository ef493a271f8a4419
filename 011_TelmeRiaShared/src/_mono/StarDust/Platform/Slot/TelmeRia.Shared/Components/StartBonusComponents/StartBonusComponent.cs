/*
 * Launches the bonus minigame when the reels game raises Bonus or BonusRecovery. Load caches the
 * reels game, game info and response wrapper, and Initialize takes the bet manager; Subscribe uses
 * the reels game, so Load must run before it. A start builds MinigameStartParams, sends OnBonus
 * with an awaiter and waits for its result. A false result sends a cancel request to the game
 * service. Then BonusFinished is sent and the slot resumes. The restore-popup subclass fetches the
 * game state after each round and starts the next round while that state still reports a bonus.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.Components.StartBonus;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Slot.ReplaceWithCommonClasses;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using Slots.Common.Machines;
using Slots.Common.Slot;
using System.Threading.Tasks;
using MinigameStartParams = Slots.Common.Machines.MinigameStartParams;
using Task = System.Threading.Tasks.Task;

namespace TelmeRia.Slot.Components
{
    public class StartBonusComponent : SlotComponent, IBonusGameLauncher
    {
        /// <summary>
        /// Copied into ClearScreen of every set of start parameters this component builds.
        /// </summary>
        protected readonly bool _isClearScreen;

        protected BaseReelsGame _reelsGame;
        protected ResponseWrapper _responseWrapper;
        protected GameFeatureManager _gameFeatureManager;
        protected IGameService _gameService;
        protected GameInfo _gameInfo;

        public StartBonusComponent(IGameService gameService, bool isClearScreen = true)
        {
            _gameService = gameService;
            _isClearScreen = isClearScreen;
        }

        public override void Initialize()
        {
            base.Initialize();
            // Assigned in Initialize, not Load, and GetStartParams reads LinesCount and Feature
            // from it, so a bonus started before Initialize throws.
            _gameFeatureManager = MachineEnvironment.BetManager;
        }

        public override void Load(SlotCommon.LoadContext context)
        {
            base.Load(context);
            _reelsGame = context.ReelsGame;
            _gameInfo = context.GameInfo;
            _responseWrapper = context.ResponseWrapper;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            // Dereferences _reelsGame, so Load must have run; otherwise this throws a
            // NullReferenceException.
            _reelsGame.BonusRecovery += OnBonusRecovery;
            _reelsGame.Bonus += OnBonus;
        }

        public override void Unsubscribe()
        {
            base.Unsubscribe();
            // The guard lets Unsubscribe run even when Load never set the reels game.
            if (_reelsGame != null)
            {
                _reelsGame.BonusRecovery -= OnBonusRecovery;
                _reelsGame.Bonus -= OnBonus;
            }
        }

        /// <summary>
        /// PopupIsOpened and PopupIsClosed bracket the restored bonus; only cancellation is caught,
        /// so PopupIsClosed still follows a cancelled bonus.
        /// </summary>
        protected virtual async void OnBonusRecovery()
        {
            MachineEnvironment.EventAggregator.SendMessage<SlotEvents.PopupIsOpened>();
            try
            {
                await StartBonusAsync(true);
            }
            catch (System.OperationCanceledException)
            {
            }

            MachineEnvironment.EventAggregator.SendMessage<SlotEvents.PopupIsClosed>();
        }

        protected virtual void OnBonus()
        {
            StartBonusAsync(false);
        }

        protected virtual MinigameStartParams GetStartParams(bool isRestored, int bonusId = -1)
        {
            // Non-progressive start: StartRound comes from the response wrapper's bonusLevel
            // rather than from a bonus id.
            MinigameStartParams startParams = new MinigameStartParams
            {
                IsRestored = isRestored,
                ClearScreen = _isClearScreen,
                StartRound = _responseWrapper.GameResponse.bonusLevel,
                LinesCount = _gameFeatureManager.LinesCount,
                SubGameId = _gameInfo.gameSubTypeId,
                Bet = _gameFeatureManager.Feature,
                ShowFooter = MachineEnvironment.SlotParams.ShowFooterInMiniGame
            };
            return startParams;
        }

        // This method start bonus game and resume slot work without restore popup
        protected virtual async Task StartBonusAsync(bool isRestored, int bonusId = -1)
        {
            Awaiter<bool> awaiter = new Awaiter<bool>(true);
            bool bonusGameCompleted = true;
            MinigameStartParams startParams = GetStartParams(isRestored);
            // The awaiter travels inside the OnBonus event, and the flow waits on its task; a true
            // result keeps bonusGameCompleted true.
            awaiter.AddRef();
            MachineEnvironment.EventAggregator.SendMessage(new SlotEvents.OnBonus(awaiter, startParams));
            await awaiter.Task;
            if (!awaiter.Result)
            {
                // Cancels using StartRound as the bonus id, and the reply decides whether the slot
                // resumes as completed.
                bonusGameCompleted = await CancelBonusAsync(startParams.StartRound);
            }
            // BonusFinished is sent on both the completed and the cancelled path, and always
            // before the slot resumes.
            MachineEnvironment.EventAggregator.SendMessage<SlotEvents.BonusFinished>();
            ResumeSlot(bonusGameCompleted);
        }

        /// <summary>
        /// Announces BonusCanceled with the given id, then asks the game service to cancel the
        /// restore for the sub game; the id goes only into the event. For example, a reply with
        /// bonusGameCompleted false makes the caller resume with false.
        /// </summary>
        protected async Task<bool> CancelBonusAsync(int bonusId)
        {
            try
            {
                MachineEnvironment.EventAggregator.SendMessage(new SlotEvents.BonusCanceled(bonusId));
                Task<BonusLevelResponse> response = _gameService.CancelBonusRestore(_gameInfo.gameSubTypeId);
                await response;
                return response.Result.bonusGameCompleted;
            }
            catch (System.OperationCanceledException)
            {
                // On cancellation or any other exception the bonus counts as completed, so the
                // slot still resumes.
                return true;
            }
            catch (System.Exception)
            {
                return true;
            }
        }

        protected virtual void ResumeSlot(bool bonusGameCompleted)
        {
            // The base resume ignores the flag and moves the reel logic to NextProcess; the state
            // machine subclasses use the flag instead.
            _reelsGame.GameLogic.GoTo(ReelsStates.NextProcess);
        }

        public Task StartBonusAsync()
        {
            // Public launcher entry point, which always starts a fresh, non-restored bonus with no
            // explicit id.
            return StartBonusAsync(false);
        }
    }

    internal class StartBonusWithRestorePopupComponent : StartBonusComponent
    {
        /// <summary>
        /// Holds the start game response for the current round; it is either stored by a subclass
        /// handler or fetched, and it is cleared before the next round.
        /// </summary>
        protected TelmeRia.Core.ReelNetAPI.StartGameResponse StartGameWithBonusResponse;

        public StartBonusWithRestorePopupComponent(IGameService gameService, bool isClearScreen) : base(gameService,
            isClearScreen)
        {
        }

        /// <summary>
        /// Same popup bracketing as the base, and through this override it runs the looping
        /// StartBonusAsync below.
        /// </summary>
        protected override async void OnBonusRecovery()
        {
            MachineEnvironment.EventAggregator.SendMessage<SlotEvents.PopupIsOpened>();
            try
            {
                await StartBonusAsync(true);
            }
            catch (System.OperationCanceledException)
            {
            }

            MachineEnvironment.EventAggregator.SendMessage<SlotEvents.PopupIsClosed>();
        }

        // This method may start bonus in cycle if the player has repeat bonus
        protected override async Task StartBonusAsync(bool isRestored, int bonusId = -1)
        {
            if (isRestored)
            {
                // A restored start first waits for the global overlay to show before sending
                // OnBonus.
                await Shared.Utils.ShowGlobalOverlay(MachineEnvironment.EventAggregator, 500);
            }

            Awaiter<bool> awaiter = new Awaiter<bool>(true);
            awaiter.AddRef();
            // Passes bonusId through, so a repeated round starts with the BonusRoom taken from the
            // previous state.
            MinigameStartParams startParams = GetStartParams(isRestored, bonusId);
            MachineEnvironment.EventAggregator.SendMessage(new SlotEvents.OnBonus(awaiter, startParams));
            await awaiter.Task;
            if (!awaiter.Result)
            {
                // The cancel reply is not used here, because the state fetched next decides
                // whether another round follows.
                await CancelBonusAsync(startParams.StartRound);
            }
            // Unlike the base, BonusFinished carries StartRound as its BonusId.
            MachineEnvironment.EventAggregator.SendMessage(new SlotEvents.BonusFinished() { BonusId = startParams.StartRound });
            // The server is asked only when no response is stored yet; if the fetch fails this is
            // null and the method returns with no ResumeSlot call and no further events.
            StartGameWithBonusResponse ??= await GetStartGameResponse();
            if (StartGameWithBonusResponse == null)
            {
                return;
            }

            // HasBonus false makes this true and the slot resumes with true; HasBonus true opens a
            // popup and runs another restored round.
            bool hasNextBonusRoom = !StartGameWithBonusResponse.HasBonus;
            SendBonusFinishEvent(startParams);
            ProcessStartGameResponse();
            // Read before the field is cleared; for example, BonusRoom 2 makes the next round call
            // GetStartParams(true, 2).
            int bi = StartGameWithBonusResponse.SpinResponse.BonusRoom;
            // Clearing the field makes the next round fetch state again, unless a handler stores a
            // new response first.
            StartGameWithBonusResponse = null;
            if (hasNextBonusRoom)
            {
                ResumeSlot(true);
            } else
            {
                MachineEnvironment.EventAggregator.SendMessage<SlotEvents.PopupIsOpened>();
                await StartBonusAsync(true, bi);
                MachineEnvironment.EventAggregator.SendMessage<SlotEvents.PopupIsClosed>();
            }
        }

        /// <summary>
        /// Empty hook that runs after the round's state is known and before
        /// ProcessStartGameResponse.
        /// </summary>
        protected virtual void SendBonusFinishEvent(MinigameStartParams startParams)
        {
        }

        protected virtual void ProcessStartGameResponse()
        {
        }

        /// <summary>
        /// Repeats StateAsync for the sub game until it succeeds or the environment token is
        /// cancelled. It then converts the result and stores it as the wrapper's
        /// REStartGameResponse. Any exception is swallowed and null is returned.
        /// </summary>
        protected virtual async Task<TelmeRia.Core.ReelNetAPI.StartGameResponse> GetStartGameResponse()
        {
            TelmeRia.Core.ReelNetAPI.StartGameResponse response = null;

            try
            {
                response = ConvertStartGameResponse(await MachineEnvironment.SlotRequestFacade.CallAndRepeatWhileFails(
                    async () => { return await _gameService.StateAsync(_gameInfo.gameSubTypeId); },
                    MachineEnvironment.CancellationTokenSource.Token));
                _responseWrapper.REStartGameResponse = response;
            }
            catch (System.Exception)
            {
            }

            return response;
        }

        protected TelmeRia.Core.ReelNetAPI.StartGameResponse ConvertStartGameResponse(
            Slots.Common.API.Model.Machine.StartGameResponse apiResponse)
        {
            // Maps the API start game model to the core model through the environment's converter,
            // which the subclass's message handler also uses.
            return MachineEnvironment.ResponseConverter
                .Convert<Slots.Common.API.Model.Machine.StartGameResponse,
                    TelmeRia.Core.ReelNetAPI.StartGameResponse>(apiResponse);
        }
    }
}
