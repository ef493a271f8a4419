/*
 * Extends the slot 144 jackpot component so that each jackpot_i node in the scene shows a social
 * jackpot prize. Jackpot update events set the eligibility bets once and animate prize changes.
 * Bet changes dim any jackpot whose eligibility bet is above the current bet. Free spins dim the
 * whole holder, and the end of free spins restores it. On the first InitToIdle transition it may
 * ask for a preferred bet and raise the bet to reach it. Bets and prizes are kept in the shared
 * Slot166JackpotHelper.
 */
using Monosyne.Actions;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot166.Jackpot
{

    #region usings

    

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using TelmeRia.Core.EventArgs.FreeSpins;
    using TelmeRia.Core.ReelNetAPI;
    using TelmeRia.Slot.Events.BetEvents;
    using TelmeRia.Slot.Events.Jackpot;
    using TelmeRia.Slot.SlotCommon.Slot166;
    using Monosyne.Scene.V3;
    using Slot144;
    using Slots.Common;
    using TelmeRia.Shared.Managers;

    #endregion

    internal class Slot166JackpotComponent : Slot144JackpotComponent, IListener<JackpotUpdateEvent>,
        IListener<Slot166GetJackpotIndexEvent>
    {
        /// <summary>
        /// Shared store of the current bet, eligibility bets and last prizes. Its StartIndex also
        /// serves as the first jackpot node number.
        /// </summary>
        private readonly Slot166JackpotHelper _helper;

        /// <summary>
        /// Filled in OnGameSceneLoaded. Each item's Index is its jackpot_i number, starting at
        /// StartIndex, so list position and prize index line up.
        /// </summary>
        private List<Slot166JackpotItem> _socialJackpotItems;
        /// <summary>
        /// Replaced on every prize update. The previous strategy is deinitialized first, and again
        /// in Deinitialize.
        /// </summary>
        private IAnimationStrategy _animationStrategy;
        

        /// <summary>
        /// Set when any start-game response was a bonus, a scatter or a free-spin round. While it
        /// is set, the startup bet raise is skipped.
        /// </summary>
        private bool _isLockEligibility;

        #region Life cycle

        public Slot166JackpotComponent(Slot166JackpotHelper helper)
            : base(helper.StartIndex)
        {
            this._helper = helper;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            // The InitToIdle handler unsubscribes itself, so it runs only for the first
            // transition.
            this.GameStateMachine.InitToIdle.Triggered += OnInitToIdleTriggered;
            this.GameStateMachine.InitGame.ParamedEntered += this.InitGameParamedEntered;
        }

        public override void Unsubscribe()
        {
            if (this.GameStateMachine != null)
            {
                this.GameStateMachine.InitToIdle.Triggered -= OnInitToIdleTriggered;
                this.GameStateMachine.InitGame.ParamedEntered -= this.InitGameParamedEntered;
            }

            base.Unsubscribe();
        }

        private void InitGameParamedEntered(SpinResponse current, SpinResponse previous)
        {
            // The OR keeps the flag set once any response qualifies.
            _isLockEligibility = _isLockEligibility || current.IsBonus || current.IsScatter || FreeSpinsDetector.IsActive(current.ViewReels, current, previous);
        }

        public override void OnGameSceneLoaded(ContainerNode scene)
        {
            this.InitializeJackpots(scene);
        }

        public override void Initialize()
        {
            base.Initialize();
            // Seeds the helper's bet so eligibility checks work before the first BetChanged
            // arrives.
            _helper.SetCurrentBet(MachineEnvironment.BetManager.TotalFeatureValue);
        }

        public override void Deinitialize()
        {
            _animationStrategy?.Deinitialize();
            base.Deinitialize();
        }

        #endregion

        #region Jackpot control

        public void Handle(JackpotUpdateEvent message)
        {
            // An update with no prizes is ignored, so neither the bets nor the prizes change.
            if (!IsValidMessage(message))
            {
                return;
            }

            ProcessBets(message);

            // Prizes are truncated to long before they are compared and stored.
            long[] prizes = message.Prizes.Select(i => (long)i).ToArray();
            ProcessPrizes(prizes);
        }

        private void ProcessBets(JackpotUpdateEvent message)
        {
            // Eligibility bets are taken from the first update that carries them. Visibility is
            // refreshed only when that update actually sets them.
            if (!_helper.IsBetsInitialized)
            {
                _helper.SetBets(message.EligibilityBets);
                if (_helper.IsBetsInitialized)
                {
                    SetJackpotItemsVisibility();
                }
            }
        }

        private void ProcessPrizes(IList<long> prizes)
        {
            _animationStrategy?.Deinitialize();
            // The first update, before any prizes are stored, uses NoAnimationStrategy. Later
            // updates use CountAnimationStrategy driven by the game's FramePulse.
            _animationStrategy = _helper.IsPrizesInitialized ? new CountAnimationStrategy(MachineEnvironment.Game.FramePulse) : new NoAnimationStrategy();

            for (int i = 0; i < prizes.Count; i++)
            {
                Slot166JackpotItem item = _socialJackpotItems.ElementAtOrDefault(i);

                if (item == null)
                {
                    // Prizes beyond the number of scene items get no action, but they are still
                    // stored by SetPrizes.
                    break;
                }

                // GetCurrentPrize returns 0 for an index it has not stored, so on the first update
                // every nonzero prize is queued.
                long oldPrize = _helper.GetCurrentPrize(i);
                long newPrize = prizes[i];

                if (oldPrize != newPrize)
                {
                    _animationStrategy.AddAction(item, oldPrize, newPrize);
                }
            }

            // Stored only after the comparison, so the next update diffs against these values.
            _helper.SetPrizes(prizes);

            _animationStrategy.ProcessActions();
        }

        private bool IsValidMessage(JackpotUpdateEvent message)
        {
            return message.Prizes.Count > 0;
        }

        #endregion

        #region Free spins

        public override void Handle(BetChanged message)
        {
            base.Handle(message);
            // The base handling runs first. Then the new total bet drives which jackpots are
            // eligible.
            _helper.SetCurrentBet(message.TotalBet);
            SetJackpotItemsVisibility();

        }

        protected override void ProcessStartFreeSpins(bool isStartGame)
        {
            OnFreeSpinsStart();
            var action = new FuncIntervalAction(() =>
            {
                // During free spins every item gets its enabled state, and the holder itself is
                // dimmed.
                _socialJackpotItems.ForEach(item => item.SetState(true));
                this.JackpotHolder.PostStateMachineEvent("dimmed");
            }, fade: true);
            
            this.StartJackpotsAnimations(isStartGame, action);
        }

        public override void Handle(End e)
        {
            var action = new FuncIntervalAction(() =>
            {
                // After free spins end, item states follow eligibility again and the holder
                // returns to "on".
                SetJackpotItemsVisibility();
                this.JackpotHolder.PostStateMachineEvent("on");
            }, fade: true);
            this.StartJackpotsAnimations(false, action);
        }

        private void SetJackpotItemsVisibility()
        {
            foreach (Slot166JackpotItem item in _socialJackpotItems)
            {
                bool isEnable = _helper.IsActive(item.Index);
                item.SetState(isEnable);
            }
        }

        #endregion

        public void Handle(Slot166GetJackpotIndexEvent message)
        {
            // Answers with the jackpot number whose stored prize is closest to the requested
            // prize, then releases the message.
            message.Index = _helper.GetActiveJackpotIndex((long)message.Prize);
            message.Release();
        }
        
        private void InitializeJackpots(ContainerNode gameScene)
        {
            this.JackpotHolder = gameScene.FindById<ContainerNode>("jackpot");
            this._socialJackpotItems = new List<Slot166JackpotItem>();

            int i = _helper.StartIndex;

            // Scans jackpot_StartIndex, jackpot_StartIndex+1 and so on until a node is missing.
            // For example, a start of 1 with nodes jackpot_1 to jackpot_4 gives four items indexed
            // 1 to 4.
            while (true)
            {
                string jackpotId = $"jackpot_{i}";
                ContainerNode jackpotScene = this.JackpotHolder.FindById<ContainerNode>(jackpotId);

                if (jackpotScene == null)
                {
                    break;
                }

                var jackpotItem = new Slot166JackpotItem(jackpotScene, i);
                _socialJackpotItems.Add(jackpotItem);
                i++;
            }
        }

        private async void OnInitToIdleTriggered(Monosyne.Events.Event obj)
        {
            this.GameStateMachine.InitToIdle.Triggered -= OnInitToIdleTriggered;

            var betManager = MachineEnvironment.BetManager;

            // Skipped when the start-game response locked eligibility, when the bets are unknown,
            // or when some jackpot is already eligible at the current bet.
            if (_isLockEligibility || _helper.DontDisplayEligibility)
            {
                SetJackpotItemsVisibility();
                return;
            }

            // Sends the current bet and waits for the handler's result. SelectedBet is read only
            // after the Task completes.
            var msg = new Xmas3EligibilityEvent(betManager.TotalFeatureValue);
            MachineEnvironment.EventAggregator.SendMessageAsync(msg);
            await msg.Task;

            if (msg.SelectedBet <= betManager.TotalFeatureValue)
            {
                SetJackpotItemsVisibility();
                return;
            }

            // Raises the feature step by step until SelectedBet or MaxFeatureValue is reached. For
            // example, with steps 100, 200 and 400 and a selected bet of 300, it stops at 400.
            while (betManager.TotalFeatureValue < msg.SelectedBet && betManager.TotalFeatureValue < betManager.MaxFeatureValue)
            {
                betManager.IncreaseFeature();
            }

            // Broadcasts the raised bet with source Max so listeners pick it up.
            MachineEnvironment.EventAggregator.SendMessage(new BetChanged(betManager.LinesCount, betManager.TotalFeatureValue,
                BetUpdateSource.Max, false));
        }
    }
}
