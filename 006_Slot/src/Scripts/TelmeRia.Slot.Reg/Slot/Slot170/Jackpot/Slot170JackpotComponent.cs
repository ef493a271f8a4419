/*
 * Drives an inner jackpot panel whose social jackpot items are dimmed or shown according to the
 * current bet and the eligibility bets kept in the shared jackpot helper. The bet is pushed into
 * the helper before each refresh, jackpot update events supply eligibility bets once and animate
 * prize changes, and free spins dim the whole panel until they end. On the first move from init to
 * idle the component may raise the bet up to the eligibility bet unless the game started inside a
 * bonus, scatter or free spins state.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.Common.Events;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Slot.Components.InnerJackpot;
using TelmeRia.Slot.Events.BetEvents;
using TelmeRia.Slot.Events.Jackpot;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.FreeSpins;
using TelmeRia.Slot.Slot.Slot166.Jackpot;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot170.Jackpot
{
    internal class Slot170JackpotComponent : InnerJackpotComponent,
        IListener<JackpotUpdateEvent>,
        IListener<SlotCommon.Slot166.Slot166GetJackpotIndexEvent>
    {
        private readonly Slot170JackpotHelper _slotJackpotHelper;
        private readonly FreeSpinsActivityEngineDetector _detector = new FreeSpinsActivityEngineDetector();
        /// <summary>
        /// Offset from a social panel item index to the helper's jackpot index; item 0 maps to
        /// helper index 8.
        /// </summary>
        private readonly int _socialJackpotStartIndex;
        /// <summary>
        /// Becomes true when the init response is a bonus, scatter or active free spins, and then
        /// stays true; it suppresses the automatic bet raise.
        /// </summary>
        private bool _isLockEligibility;

        /// <summary>
        /// Null until Initialize runs and replaced on every prize update; jackpot update events are
        /// ignored while it is null.
        /// </summary>
        private IAnimationStrategy _animationStrategy;
        private ControlNode _jackpotHolder;

        /// <summary>
        /// The base gets 8 as the jackpot count and one "jackpot_" name per value in the range
        /// constant.
        /// </summary>
        public Slot170JackpotComponent(Slot170JackpotHelper slotJackpotHelper) : base(8,
            Slot170Constants.JackpotRange.Select(i => $"jackpot_{i}").ToList())
        {
            _slotJackpotHelper = slotJackpotHelper;
            _socialJackpotStartIndex = 8;
        }

        public override void Initialize()
        {
            base.Initialize();
            _animationStrategy = new CountAnimationStrategy(MachineEnvironment.Game.FramePulse);
            _jackpotHolder = MachineEnvironment.SlotScene.FindById<ControlNode>("jackpot");
        }

        protected override void InitializeJackpotPanel()
        {
            // The panel must be a Slot170InnerJackpotPanel, because the rest of this class casts
            // Panel to that type.
            Panel = new Slot170InnerJackpotPanel(MachineEnvironment.SlotScene, MachineEnvironment.CancellationTokenSource,
                _jackpotsCount, _jackpotNames);
            Panel.Initialize();
            // Applies the social item states for the bet already in place when the panel is
            // created.
            ChangeStateSocialJackpotPanel(MachineEnvironment.BetManager.TotalFeatureValue);
        }

        public override void Deinitialize()
        {
            _animationStrategy?.Deinitialize();
            base.Deinitialize();
        }

        public override void Subscribe()
        {
            base.Subscribe();
            GameStateMachine.InitToIdle.Triggered += OnInitToIdleTriggered;
            GameStateMachine.FreeSpin.ParamedEntered += JackpotPanelLock;
            GameStateMachine.EndOfFreeSpins.ParamedEntered += JackpotPanelUnlock;
            GameStateMachine.InitGame.ParamedEntered += InitGameParamedEntered;
        }

        public override void Unsubscribe()
        {
            // Guards the case where the state machine was never attached, so the unsubscribe calls
            // do not run on null.
            if (GameStateMachine != null)
            {
                GameStateMachine.InitToIdle.Triggered -= OnInitToIdleTriggered;
                GameStateMachine.FreeSpin.ParamedEntered -= JackpotPanelLock;
                GameStateMachine.EndOfFreeSpins.ParamedEntered -= JackpotPanelUnlock;
                GameStateMachine.InitGame.ParamedEntered -= InitGameParamedEntered;
            }

            base.Unsubscribe();
        }

        private void InitGameParamedEntered(SpinResponse current, SpinResponse previous)
        {
            // The OR keeps an earlier lock, so a later init response cannot clear it.
            _isLockEligibility = _isLockEligibility || current.IsBonus || current.IsScatter || _detector.IsActive(current.ViewReels, current, previous);
        }

        public override void Handle(BetChanged message)
        {
            base.Handle(message);
            ChangeStateSocialJackpotPanel(message.TotalBet);
        }

        public void Handle(SlotCommon.Slot166.Slot166GetJackpotIndexEvent message)
        {
            // The prize is truncated to long before the helper looks up the matching jackpot
            // index; Release then hands the filled event back to its sender.
            message.Index = _slotJackpotHelper.GetActiveJackpotIndex((long)message.Prize);
            message.Release();
        }

        public void ChangeStateSocialJackpotPanel(long totalBet, string state = "default")
        {
            // The bet is stored first so that the helper's IsActive checks below see the new
            // value.
            _slotJackpotHelper.SetCurrentBet(totalBet);
            var panel = ((Slot170InnerJackpotPanel)Panel);
            panel.SetSocialJackpotPanelDimmedState(
                i => _slotJackpotHelper.IsActive(i + _socialJackpotStartIndex), state);
        }

        protected override List<ProgressiveState> GetProgressiveStates(SpinResponse current)
        {
            // Returns the first JackpotCount states only when the response has at least that many.
            // A null response, missing states or a shorter list yields null; with a count of 8,
            // ten states give the first eight and seven states give null.
            if (current is {ProgressiveStates: { } states} && states.Count >= Panel.JackpotCount)
            {
                return states.Cast<ProgressiveState>().Take(Panel.JackpotCount).ToList();
            }

            return null;
        }

        private void JackpotPanelUnlock(SpinResponse current, SpinResponse previous)
        {
            SetJackpotPanelActive(true);
        }

        private void JackpotPanelLock(SpinResponse current, SpinResponse previous)
        {
            SetJackpotPanelActive(false);
        }

        private void SetJackpotPanelActive(bool isActive)
        {
            // The holder's state machine switches between "default" and "dimmed" for the whole
            // panel.
            _jackpotHolder.PostStateMachineEvent(isActive ? "default" : "dimmed");
            var panel = (Slot170InnerJackpotPanel)Panel;
            // While locked the predicate is true for every item, so all social items get the same
            // state; when unlocked it falls back to the bet-based check.
            panel.SetSocialJackpotPanelDimmedState(i => !isActive || _slotJackpotHelper.IsActive(i + _socialJackpotStartIndex), "default");
        }

        public void Handle(JackpotUpdateEvent message)
        {
            if (_animationStrategy == null)
            {
                return;
            }

            // Eligibility bets are accepted only once, and the panel is refreshed only on that
            // first acceptance.
            if (_slotJackpotHelper.TrySetEligibilityData(message))
            {
                ChangeStateSocialJackpotPanel(MachineEnvironment.BetManager.TotalFeatureValue);
            }

            TryUpdateJackpotPrizes(message.Prizes);
        }

        /// <summary>
        /// Converts incoming prizes to long by truncation and animates only items whose stored
        /// prize differs, stores the new prizes, then starts the animations. For example, stored
        /// prizes [100, 200] and incoming [100, 250.7] animate only item 1, from 200 to 250.
        /// </summary>
        private void TryUpdateJackpotPrizes(IList<double> messagePrizes)
        {
            if (messagePrizes is null)
            {
                return;
            }
            
            var updatedPrizes = messagePrizes.Select(p => (long)p).ToArray();

            // A fresh strategy is built per update so that it holds only this update's actions.
            _animationStrategy = new CountAnimationStrategy(MachineEnvironment.Game.FramePulse);
            var isUpdated = false;
            // The loop runs over the incoming prize count, so item and helper indexes follow the
            // order of the received prizes.
            for (var index = 0; index < updatedPrizes.Length; index++)
            {
                var currentPrize = _slotJackpotHelper.GetCurrentPrize(index);
                var prize = updatedPrizes[index];
                if (currentPrize != prize)
                {
                    var item = ((Slot170InnerJackpotPanel)Panel).GetSocialJackpotItem(index);
                    _animationStrategy.AddAction(item, currentPrize, prize);
                    isUpdated = true;
                }
            }

            // Nothing is stored or animated when every prize matches the stored value.
            if (isUpdated)
            {
                _animationStrategy.Deinitialize();
                _slotJackpotHelper.SetPrizes(updatedPrizes);
                _animationStrategy.ProcessActions();
            }
        }
        
        /// <summary>
        /// Runs once, since it unsubscribes itself first. It asks for an eligibility bet and, if
        /// that bet is above the current one, steps the bet up and announces the change.
        /// </summary>
        private async void OnInitToIdleTriggered(Event obj)
        {
            GameStateMachine.InitToIdle.Triggered -= OnInitToIdleTriggered;

            var betManager = MachineEnvironment.BetManager;
            // A locked or hidden eligibility only refreshes the panel for the current bet.
            if (_isLockEligibility || _slotJackpotHelper.DontDisplayEligibility)
            {
                ChangeStateSocialJackpotPanel(betManager.TotalFeatureValue);
                return;
            }
            
            var eligibilityEvent = new Xmas3EligibilityEvent(betManager.TotalFeatureValue);
            MachineEnvironment.EventAggregator.SendMessageAsync(eligibilityEvent);
            // Waits until the eligibility event has been answered before reading the selected bet.
            await eligibilityEvent.Task;

            if (eligibilityEvent.SelectedBet <= betManager.TotalFeatureValue)
            {
                ChangeStateSocialJackpotPanel(MachineEnvironment.BetManager.TotalFeatureValue);
                return;
            }

            // Stops at the first step not below the selected bet or at the maximum, so the final
            // bet can be above the selected one or capped below it.
            while (betManager.TotalFeatureValue < eligibilityEvent.SelectedBet)
            {
                if (betManager.TotalFeatureValue >= betManager.MaxFeatureValue)
                {
                    break;
                }

                betManager.IncreaseFeature();
            }

            // Announces the new bet as an increase so that bet listeners refresh.
            MachineEnvironment.EventAggregator.SendMessage(new BetChanged(betManager.LinesCount, betManager.TotalFeatureValue, BetUpdateSource.Increase, false));
        }
    }
}
