/*
 * Specializes the restore-popup bonus launcher for progressive bonuses. While subscribed it
 * listens on the event aggregator for ProgressiveBonusCompleted and stores the converted start
 * game payload. The base loop only fetches state from the server when nothing is stored yet. Start
 * parameters carry a ProgressiveBonus built from the sub game id and the chosen room, and a
 * ProgressiveBonusFinished event goes out only for a positive bonus id. The state machine subclass
 * also reacts to state machine bonus states and resumes through the state machine.
 */
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Events;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using Slots.Common.Machines;
using Slots.Common.Slot;
using Task = System.Threading.Tasks.Task;

namespace TelmeRia.Slot.Components
{
    internal class ProgressiveStartBonusComponent : StartBonusWithRestorePopupComponent, IListener<SlotEvents.ProgressiveBonusCompleted>
    {
        public ProgressiveStartBonusComponent(IGameService gameService, bool isClearScreen = true) : base(gameService, isClearScreen)
        {
        }

        public override void Subscribe()
        {
            base.Subscribe();
            // Registered here and removed in Unsubscribe, so the component only receives messages
            // between those two calls.
            MachineEnvironment.EventAggregator.AddListener(this);
        }

        public override void Unsubscribe()
        {
            base.Unsubscribe();
            MachineEnvironment.EventAggregator.RemoveListener(this);
        }

        public void Handle(SlotEvents.ProgressiveBonusCompleted message)
        {
            // Because the base loop assigns with ??=, a value stored here before the bonus round
            // ends replaces the server state request for that round.
            StartGameWithBonusResponse = ConvertStartGameResponse(message.StartGame);
        }

        protected override void SendBonusFinishEvent(MinigameStartParams startParams)
        {
            // A progressive bonus id of zero or below sends no event.
            if (startParams.ProgressiveBonus.BonusId > 0)
            {
                MachineEnvironment.EventAggregator.SendMessage(
                    new SlotEvents.ProgressiveBonusFinished(StartGameWithBonusResponse, startParams));
            }
        }

        protected virtual int GetBonusId()
        {
            int nBonusChoosenRoom = SpinResult.bonusChoosenRoom;
            // Negative rooms are clamped, so -1 becomes 0, while 2 stays 2.
            return nBonusChoosenRoom >= 0 ? nBonusChoosenRoom : 0;
        }

        protected override MinigameStartParams GetStartParams(bool isRestored, int bonusId = -1)
        {
            // -1 means no id was given, so the room comes from the spin result; the looping base
            // passes the next BonusRoom explicitly instead.
            int bonus = bonusId == -1 ? GetBonusId() : bonusId;
            MinigameStartParams startParams = new MinigameStartParams
            {
                IsRestored = isRestored,
                ClearScreen = _isClearScreen,
                ProgressiveBonus = new ProgressiveBonus(_gameInfo.gameSubTypeId, bonus),
                StartRound = bonus,
                SubGameId = _gameInfo.gameSubTypeId,
                LinesCount = _gameFeatureManager.LinesCount,
                Bet = _gameFeatureManager.Feature,
                ShowFooter = MachineEnvironment.SlotParams.ShowFooterInMiniGame
            };
            return startParams;
        }
    }

    internal class ProgressiveStateMachineStartBonusComponent : ProgressiveStartBonusComponent
    {
        public ProgressiveStateMachineStartBonusComponent(IGameService gameService, bool isClearScreen)
            : base(gameService, isClearScreen)
        {
        }

        /// <summary>
        /// Adds the Bonus and BonusRecovery state entries on top of the base subscriptions, so both
        /// the reel game events and the state entries are hooked.
        /// </summary>
        public override void Subscribe()
        {
            base.Subscribe();
            GameStateMachine.Bonus.Entered += OnBonus;
            GameStateMachine.BonusRecovery.Entered += OnBonusRecovery;
        }

        public override void Unsubscribe()
        {
            base.Unsubscribe();
            if (GameStateMachine != null)
            {
                GameStateMachine.Bonus.Entered -= OnBonus;
                GameStateMachine.BonusRecovery.Entered -= OnBonusRecovery;
            }
        }

        protected override void ResumeSlot(bool bonusGameCompleted)
        {
            // Sets IsBonus on the recovery state's current response to the negation of completion,
            // so an incomplete bonus gives true, and then resumes the state machine.
            GameStateMachine.BonusRecovery.CurrentResponse.IsBonus = !bonusGameCompleted;
            GameStateMachine.Resume();
        }
    }
}
