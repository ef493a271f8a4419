/*
 * Runs a bonus through the controller and, when it pays more than zero, broadcasts a BonusFinished
 * message with the amount. Start parameters come from the start-game response when restoring and
 * from the current response otherwise. A bonus counts as in-game when the response's BonusRoom
 * equals the configured id. Any other room also gets a ProgressiveBonus built from the sub-game id
 * and the room.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.InGameBonus;
using TelmeRia.Slot.Slot.Slot190.Events;
using TelmeRia.Slot.Slot.Slot190.InGameBonus;
using TelmeRia.Shared.Slot.Components.StartBonus;
using Slots.Common;
using Slots.Common.Machines;
using Slots.Common.Slot;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot190
{
    internal class Slot190StartBonusComponent : InGameStartBonusComponent<Slot190BonusResult>
    {
        /// <summary>
        /// BonusRoom value that marks an in-game bonus; defaults to 0.
        /// </summary>
        private readonly int _inGameBonusId;

        public Slot190StartBonusComponent(
            IGameService gameService,
            InGameBonusControllerBase<Slot190BonusResult> controller,
            int inGameBonusId = 0) : base(gameService, controller)
        {
            _inGameBonusId = inGameBonusId;
        }       

        protected override async Task ProcessInGameBonusAsync(MinigameStartParams startParams)
        {
            var result = await BonusController.ProcessBonusAsync(startParams);
            // A zero or negative win sends no message.
            if (result.WinAmount > 0)
            {
                MachineEnvironment.EventAggregator.SendMessage(new Slot190Events.BonusFinished(result.WinAmount));
            }
        }

        protected override MinigameStartParams GetStartParams(bool isRestored, int bonusId = -1)
        {
            var startParams = base.GetStartParams(isRestored);
            // On restore the current response is not the relevant one, so the start-game spin
            // response is used.
            var response = isRestored
                ? MachineEnvironment.ResponseWrapper.REStartGameResponse.SpinResponse
                : CurrentResponse;

            startParams.IsInGameBonus = IsInGameBonus(response);
            startParams.SubGameId = _gameInfo.gameSubTypeId;
            startParams.StartRound = response.BonusRoom;
            // With the default id 0 and BonusRoom 2, IsInGameBonus is false and a ProgressiveBonus
            // for room 2 is attached.
            if (!startParams.IsInGameBonus)
            {
                startParams.ProgressiveBonus = new ProgressiveBonus(startParams.SubGameId, response.BonusRoom);
            }
            return startParams;
        }
        protected override bool IsInGameBonus(SpinResponse response) => response.BonusRoom == _inGameBonusId;
    }
}
