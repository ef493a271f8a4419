/*
 * Drives the jackpot display from the slot's tier progress rather than from bet changes. After
 * initialization, bonus completion, progressive bonus completion, and quest changes outside a
 * bonus, it reads the tier progress entry from the last response's progressive states. It then
 * posts "tier_N" to the jackpot holder's state machine. The bet used for jackpot values is the
 * average bet from the most recently parsed response times the bet manager's line count.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne.Ext;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Slot.Events;
using TelmeRia.Slot.Slot.Slot211;
using TelmeRia.Slot.SlotCommon.Slot223;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using BetEvents = TelmeRia.Slot.Events.BetEvents;

namespace TelmeRia.Slot.Slot.Slot223
{
    internal class Slot223JackpotComponent : Slot211JackpotComponent, IListener<Slot223Events.QuestChanged>
    {
        #region Fields
        
        /// <summary>
        /// Starts at 1, so before any response is parsed GetBet returns just the line count.
        /// </summary>
        private double _averageBet = 1d;
        private readonly Slot223Config _slotConfig;

        #endregion

        #region .ctor

        public Slot223JackpotComponent(IGameStateMachine<SpinResponse> stateMachine, Slot223Config slotConfig) : 
            base(slotConfig.Slot.JackpotProgressiveIds, slotConfig, stateMachine)
        {
            _slotConfig = slotConfig;
        }

        #endregion

        #region API

        public override void Initialize()
        {
            base.Initialize();
            UpdateJackpot();
        }

        protected override double GetBet()
        {
            // Example: an average bet of 0.2 with 50 lines gives a jackpot bet of 10.
            return _averageBet * MachineEnvironment.BetManager.LinesCount;
        }

        protected override void ParseProgressiveStates(SpinResponse spinResult, bool onStart = false)
        {
            base.ParseProgressiveStates(spinResult, onStart);
            // Overwritten on every parse, after the base has handled the progressive states.
            _averageBet = spinResult.GetAverageBet();
        }

        public override void Handle(SlotEvents.BonusFinished e)
        {
            base.Handle(e);
            UpdateJackpot();
        }

        public override void Handle(SlotEvents.ProgressiveBonusCompleted message)
        {
            base.Handle(message);
            UpdateJackpot();
        }

        public override void Handle(BetEvents.BetChanged message)
        {
            // не обрабатывать изменение ставки
        }

        public void Handle(Slot223Events.QuestChanged e)
        {
            // During a bonus the tier display is left alone; BonusFinished refreshes it
            // afterwards.
            if (!LastResponse.IsBonus)
            {
                UpdateJackpot();
            }
        }

        #endregion

        #region Methods

        private void UpdateJackpot()
        {
            // Requires ProgressiveStates to be a List containing an entry whose id equals
            // RightQuest.TierProgressId; otherwise the null list or First throws.
            var states = LastResponse.ProgressiveStates as List<ProgressiveState>;
            var tierProgress = states.First(x => x.id == _slotConfig.RightQuest.TierProgressId)
                .currentProgress;
            // Example: a current progress of 2 posts "tier_2".
            JackpotHolder.PostStateMachineEvent($"tier_{tierProgress}");
        }

        #endregion
    }
}
