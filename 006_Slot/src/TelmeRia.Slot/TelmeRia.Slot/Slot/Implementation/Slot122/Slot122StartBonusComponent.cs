/*
 * Starts and finishes the Slot122 progressive bonus. StartBonusAsync sends an OnBonus event with
 * the params from GetStartParams and waits on its awaiter. If the awaiter's result is false, it
 * asks the server to cancel the bonus restore. It then decides from the start game response
 * whether the bonus is over: if so, it reports ProgressiveBonusFinished and resumes the slot,
 * otherwise it reruns the base start as restored.
 */
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Slot.Components;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using Slots.Common.Machines;
using Slots.Common.Slot;

namespace TelmeRia.Slot.Slot.Slot122
{
    internal class Slot122StartBonusComponent : ProgressiveStartBonusComponent
    {
        public Slot122StartBonusComponent(IGameService gameService, bool isClearScreen = true)
            : base(gameService, isClearScreen)
        {
        }

        /// <summary>
        /// The bonusId argument is not used; each start uses round 0 and takes lines and bet from
        /// the game feature manager.
        /// </summary>
        protected override MinigameStartParams GetStartParams(bool isRestored, int bonusId = -1)
        {
            return new MinigameStartParams
            {
                IsRestored = isRestored,
                ClearScreen = _isClearScreen,
                ProgressiveBonus = new ProgressiveBonus(_gameInfo.gameSubTypeId, 0),
                StartRound = 0,
                LinesCount = _gameFeatureManager.LinesCount,
                Bet = _gameFeatureManager.Feature,
                ShowFooter = MachineEnvironment.SlotParams.ShowFooterInMiniGame
            };
        }

        protected override void ResumeSlot(bool bonusGameCompleted)
        {
            // IsBonus on the recovery response is set to the opposite of bonusGameCompleted before
            // the state machine resumes.
            GameStateMachine.BonusRecovery.CurrentResponse.IsBonus = !bonusGameCompleted;
            GameStateMachine.Resume();
        }

        protected override async Task StartBonusAsync(bool isRestored, int bonusId = -1)
        {
            if (isRestored)
            {
                // Only a restored bonus shows the global overlay first.
                await Utils.ShowGlobalOverlay(MachineEnvironment.EventAggregator, 500);
            }

            var awaiter = new Awaiter<bool>(true);
            var bonusGameCompleted = true;
            awaiter.AddRef();
            var startParams = GetStartParams(isRestored);
            MachineEnvironment.EventAggregator.SendMessage(new SlotEvents.OnBonus(awaiter, startParams));

            await awaiter.Task;

            if (!awaiter.Result)
            {
                // Any failure of the cancel request is swallowed and the flow continues with the
                // earlier value.
                try
                {
                    var response = await _gameService.CancelBonusRestore(_gameInfo.gameSubTypeId);
                    bonusGameCompleted = response.bonusGameCompleted;
                }
                catch
                {
                    // ignored
                }
            }

            MachineEnvironment.EventAggregator.SendMessage<SlotEvents.BonusFinished>();

            if (StartGameWithBonusResponse == null)
            {
                StartGameWithBonusResponse = await GetStartGameResponse();
            }

            // Whatever the cancel response said, completion is decided by HasBonus on the start
            // game response, which is fetched only if none is cached.
            bonusGameCompleted = !StartGameWithBonusResponse.HasBonus;

            if (bonusGameCompleted)
            {
                MachineEnvironment.EventAggregator.SendMessage(
                    new SlotEvents.ProgressiveBonusFinished(StartGameWithBonusResponse, startParams));
            }


            // Cleared so the next bonus start fetches a fresh response.
            StartGameWithBonusResponse = null;

            if (bonusGameCompleted)
            {
                ResumeSlot(bonusGameCompleted);
            }
            else
            {
                // An unfinished bonus re-enters the base start as restored, instead of resuming
                // the slot.
                await base.StartBonusAsync(true);
            }
        }
    }
}
