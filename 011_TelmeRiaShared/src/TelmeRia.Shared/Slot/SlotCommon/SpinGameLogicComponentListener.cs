using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.OutOfCoin;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Footer;
using Slots.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.StagesBase;
using AutoSpinEvents = TelmeRia.Slot.Events.AutoSpinEvents;
using BetEvents = TelmeRia.Slot.Events.BetEvents;
using FooterEvents = TelmeRia.Slot.Events.FooterEvents;
using PaytableEvents = TelmeRia.Slot.Events.PaytableEvents;
using FooterType = TelmeRia.Slot.SlotCommon.FooterType;
using LoadContext = TelmeRia.Slot.SlotCommon.LoadContext;

namespace TelmeRia.Shared.Slot.SlotCommon
{
    /// <summary>
    /// The spin logic of a slot: the footer's spin and stop presses spin and stop the reels, a spin takes the bet from the
    /// balance (or shows the out of coins popup when the balance is short), the max bet press spins with the max bet (with
    /// the facelift footer it only sets the max bet), and a bet change takes the win lines off the reels.
    /// </summary>
    public class SpinGameLogicComponentListener : ListenerSlotComponent,
        IListener<FooterEvents.SpinPressed>,
        IListener<FooterEvents.StopPressed>,
        IListener<FooterEvents.MaxLinesPressed>,
        IListener<FooterEvents.StopAutoSpinPressed>,
        IListener<PaytableEvents.PaytableIsOpened>,
        IListener<AutoSpinEvents.Start>,
        IListener<BetEvents.LinesChanged>
    {
        protected readonly FooterComponent FooterComponent;
        protected readonly IFaceliftFeatureChecker _faceliftFeatureChecker;

        protected BaseReelsGame _reelsGame;
        protected IGameStateMachine<SpinResponse> _gameStateMachine;

        public SpinGameLogicComponentListener(FooterComponent footerComponent, IFaceliftFeatureChecker faceliftFeatureChecker,
            IGameSession gameSession, IStageHolder stageHolder)
        {
            FooterComponent = footerComponent;
            _faceliftFeatureChecker = faceliftFeatureChecker;
            GameSession = gameSession;
            StageHolder = stageHolder;
        }

        protected IGameSession GameSession { get; }

        protected IStageHolder StageHolder { get; }

        protected GameFeatureManager GameFeatureManager => MachineEnvironment.BetManager;

        protected AbstractActionPlanBuilder ActionPlanBuilder => MachineEnvironment.AbstractActionPlanBuilder;

        protected bool IsLacActive => _faceliftFeatureChecker.FaceliftEnabled();

        public override void Load(LoadContext context)
        {
            _reelsGame = context.ReelsGame;
        }

        public override void InitializeStateMachine()
        {
            _gameStateMachine = GetStateMachineInternal();
            base.InitializeStateMachine();
        }

        /// <summary>
        /// Once the environment is processed: a machine that spins by an action plan builder (its
        /// BaseActionPlanBuilderComponent's) has its regular spin's start, stop on the response's reels and win lines
        /// played by that plan, as AutoSpinGameLogicComponentListener sets them back after auto spins.
        /// </summary>
        public override void Subscribe()
        {
            base.Subscribe();
            if (ActionPlanBuilder == null || _gameStateMachine == null)
            {
                return;
            }

            _gameStateMachine.IdleToMakeRequest.SetLazyAnimation(() => ActionPlanBuilder.BuildStartSpinPlan(_reelsGame.GameConfig.RegularSpinConfig, _reelsGame.GameEnvironment.RegularSpinSoundModel, _reelsGame.GameConfig.AnticipationConfig));
            _gameStateMachine.MakeRequestToStopRegularSpin.SetLazyAnimation(r => ActionPlanBuilder.CheckAnticipationsBehavior(r.ViewReels, _reelsGame.GameConfig.AnticipationConfig,
                _reelsGame.GameConfig.RegularSpinConfig, _reelsGame.GameEnvironment.RegularSpinSoundModel));
            _gameStateMachine.RegularSpinToIdle.SetLazyAnimation(r => ActionPlanBuilder.BuildRegularLineAnimation(r.WinLines, r.ViewReels, _reelsGame.GameConfig.RegularSpinConfig, _reelsGame.GameEnvironment.RegularSpinSoundModel));
            // and its free spins, as the action plan reels games (FreeFallReelsGame, NewReelsGame) set them: the spin that
            // wins them and each free spin stop on their response's reels, their scatter and win lines shown
            _gameStateMachine.MakeRequestToStopBeginFreeSpin.SetLazyAnimation(r => ActionPlanBuilder.CheckAnticipationsBehavior(r.ViewReels, _reelsGame.GameConfig.AnticipationConfig,
                _reelsGame.GameConfig.FreeSpinConfig, _reelsGame.GameEnvironment.FreeSpinSoundModel));
            _gameStateMachine.StopToBeginFreeSpin.SetLazyAnimation(r => ActionPlanBuilder.BuildScatterLineAnimation(r.WinLines, r.ViewReels, _reelsGame.GameConfig.FreeSpinConfig,
                _reelsGame.GameConfig.AnticipationConfig, _reelsGame.GameEnvironment.RegularSpinSoundModel));
            _gameStateMachine.FreeSpinToMakeRequest.SetLazyAnimation(() => ActionPlanBuilder.BuildStartSpinPlan(_reelsGame.GameConfig.FreeSpinConfig, _reelsGame.GameEnvironment.FreeSpinSoundModel, _reelsGame.GameConfig.AnticipationConfig));
            _gameStateMachine.MakeRequestToStopFreeSpin.SetLazyAnimation(r => ActionPlanBuilder.CheckAnticipationsBehavior(r.ViewReels, _reelsGame.GameConfig.AnticipationConfig,
                _reelsGame.GameConfig.FreeSpinConfig, _reelsGame.GameEnvironment.FreeSpinSoundModel));
            _gameStateMachine.StopToFreeSpin.SetLazyAnimation(r => ActionPlanBuilder.BuildFreeSpinsLineAnimation(r.WinLines, r.ViewReels, _reelsGame.GameConfig.FreeSpinConfig, _reelsGame.GameEnvironment.FreeSpinSoundModel));
            _gameStateMachine.StopToEndFreeSpin.SetLazyAnimation(r => ActionPlanBuilder.BuildFreeSpinsLineAnimation(r.WinLines, r.ViewReels, _reelsGame.GameConfig.FreeSpinConfig, _reelsGame.GameEnvironment.FreeSpinSoundModel));
        }

        public virtual async void Handle(FooterEvents.SpinPressed message)
        {
            try
            {
                await OnSpinAsync(StageHolder.CurrentStage.StageCancellationToken);
            }
            catch (OperationCanceledException)
            {
            }
        }

        public virtual void Handle(FooterEvents.StopPressed message)
        {
            OnStopPressed();
        }

        public virtual async void Handle(FooterEvents.MaxLinesPressed message)
        {
            try
            {
                if (IsLacActive)
                {
                    LACHandleMaxBetPressed(message.FooterType);
                    return;
                }

                if (_gameStateMachine.ActiveStateIs("Stop"))
                {
                    MachineEnvironment.EventAggregator.SendMessageAsync<FooterEvents.StopPressed>();
                    return;
                }

                await OnSpinAsync(StageHolder.CurrentStage.StageCancellationToken, !_gameStateMachine.ActiveStateIs("FreeSpin"));
            }
            catch (OperationCanceledException)
            {
            }
        }

        /// <summary>Auto spins are run by AutoSpinGameLogicComponentListener.</summary>
        public virtual void Handle(AutoSpinEvents.Start message)
        {
        }

        public virtual void Handle(FooterEvents.StopAutoSpinPressed message)
        {
        }

        public virtual void Handle(PaytableEvents.PaytableIsOpened message)
        {
            MachineEnvironment.LineRenderObject?.DrawableLines.Clear();
        }

        public virtual void Handle(BetEvents.LinesChanged message)
        {
            HandleBetLinesChanged(message.IsMaxBetButtonPressed);
        }

        /// <summary>A bet change takes the last win lines off the reels; after the max bet press the spin that follows does.</summary>
        protected virtual void HandleBetLinesChanged(bool isMaxBetButtonPressed)
        {
            if (!isMaxBetButtonPressed)
            {
                MachineEnvironment.LineRenderObject?.DrawableLines.Clear();
            }
        }

        /// <summary>The facelift footer's max bet button sets the max bet (and the max lines, where the footer shows lines) and does not spin.</summary>
        protected void LACHandleMaxBetPressed(FooterType footerType)
        {
            SetMaxBet(footerType != FooterType.WithoutLines);
        }

        protected Task OnSpinAsync(CancellationToken token)
        {
            return OnSpinAsync(token, false);
        }

        protected virtual async Task OnSpinAsync(CancellationToken token, bool isMaxBet)
        {
            if (IsMoveToStop())
            {
                OnStopPressed();
                return;
            }

            if (isMaxBet)
            {
                SetMaxBet(true);
            }

            await DoSpinAsync(token);
        }

        /// <summary>A spin press while the reels spin stops them.</summary>
        protected virtual bool IsMoveToStop()
        {
            return _gameStateMachine.ActiveStateIs("Stop");
        }

        protected virtual async Task DoSpinAsync(CancellationToken token)
        {
            // A free spin (the first one is pressed from BeginFreeSpins, a recovered one from FreeSpinRecovery) costs nothing.
            if (!_gameStateMachine.ActiveStateIs("FreeSpin") && !_gameStateMachine.ActiveStateIs("BeginFreeSpins")
                && !_gameStateMachine.ActiveStateIs("FreeSpinRecovery"))
            {
                if (!await IsBalanceEnoughAsync(token))
                {
                    return;
                }

                GameSession.AddToCoinsFromSlot(-GameFeatureManager.TotalFeatureValue);
            }

            _reelsGame.DoSpin();
        }

        protected virtual void OnStopPressed()
        {
            _reelsGame.DoStop();
        }

        protected virtual async Task<bool> IsBalanceEnoughAsync(CancellationToken token, bool isMaxBet = false)
        {
            if (GameFeatureManager.IsBalanceEnoughForSpin())
            {
                return true;
            }

            await RaiseOutOfCoinsAsync();
            return false;
        }

        protected Task RaiseOutOfCoinsAsync()
        {
            return new SlotOutOfCoinController(MachineEnvironment.EventAggregator).RaiseOutOfCoinsAsync();
        }

        private void SetMaxBet(bool withMaxLines)
        {
            GameFeatureManager.SetMaxFeature();
            if (withMaxLines)
            {
                GameFeatureManager.SetMaxLines();
            }

            MachineEnvironment.EventAggregator.SendMessageAsync(new BetEvents.LinesChanged(GameFeatureManager.LinesCount,
                GameFeatureManager.TotalFeatureValue, true));
        }
    }
}
